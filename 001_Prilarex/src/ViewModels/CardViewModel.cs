/*
 * Gives the card request page a command that navigates to MainViewModel through the navigation
 * service, which reaches this class from the base constructor.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The card request page: its close button returns to the home.
    /// </summary>
    public class CardViewModel : ViewModelBase
    {
        public CardViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }

        /// <summary>
        /// The expression body builds a new RelayCommand each time the property is read.
        /// </summary>
        public ICommand GoToHomeViewCommand => new RelayCommand(GoToHomeView);

        private async void GoToHomeView()
        {
            await _navigationService.NavigateToAsync(typeof(MainViewModel));
        }
    }
}
