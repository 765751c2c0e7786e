/*
 * Gives view models the connection, navigation and dialog services through their constructor, plus
 * property change events. It also provides an InitializeAsync hook that NavigationService calls
 * with the navigation parameter after showing the page.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Prilarex.Contracts.Services.General;

namespace Prilarex.ViewModels.Base
{
    /// <summary>
    /// Base of the app's view models: the three general services, property change notification
    /// and the navigation parameter.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        protected readonly IConnectionService _connectionService;
        protected readonly INavigationService _navigationService;
        protected readonly IDialogService _dialogService;

        public event PropertyChangedEventHandler PropertyChanged;

        protected ViewModelBase(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        {
            _connectionService = connectionService;
            _navigationService = navigationService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// The default does nothing and completes at once; override it to use the parameter.
        /// </summary>
        public virtual Task InitializeAsync(object data) => Task.FromResult(false);

        /// <summary>
        /// Assigns the value and raises PropertyChanged on every set, even when the value has not
        /// changed.
        /// </summary>
        protected void SetValue<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null)
        {
            backingField = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// This is virtual so derived classes can react to changes. Calling it with an explicit
        /// name notifies properties that have no setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
