/*
 * View model base with a nullable CloseDialog value. Assigning a different value, including null,
 * raises PropertyChanged for CloseDialog so bound listeners are told.
 */
namespace Common.MVVM
{
    public class BindableViewModel : BindableBase
    {
        #region Properties
        private bool? _CloseDialog;
        public bool? CloseDialog
        {
            get
            {
                return _CloseDialog;
            }
            set
            {
                if (_CloseDialog != value)
                {
                    _CloseDialog = value;
                    OnPropertyChanged("CloseDialog");
                }
            }
        }
        #endregion
    }
}
