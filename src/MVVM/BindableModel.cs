/*
 * Bindable model with an IsDeleted flag that raises PropertyChanged only when its value actually
 * changes. Setting the same value again notifies nobody.
 */
namespace Common.MVVM
{
    public class BindableModel : BindableBase
    {
        #region Properties
        private bool _IsDeleted;
        public bool IsDeleted
        {
            get
            {
                return _IsDeleted;
            }
            set
            {
                if (_IsDeleted != value)
                {
                    _IsDeleted = value;
                    OnPropertyChanged("IsDeleted");
                }
            }
        }
        #endregion
    }
}
