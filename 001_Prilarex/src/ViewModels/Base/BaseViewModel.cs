using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prilarex.ViewModels.Base
{
    /// <summary>
    /// Base of the view models made without the general services: property change notification.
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
