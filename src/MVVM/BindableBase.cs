/*
 * Base class that raises PropertyChanged with the given property name. When there are no
 * subscribers, nothing happens.
 */
using System.ComponentModel;

namespace Common.MVVM
{
    public class BindableBase : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new(name));
        }
        #endregion
    }
}
