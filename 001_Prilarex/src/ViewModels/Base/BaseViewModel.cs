using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prilarex.ViewModels.Base
{
    /// <summary>
    /// Base of the view models a view builds itself (the popups): property change notification
    /// only, without the container's services.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetValue<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null)
        {
            backingField = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
