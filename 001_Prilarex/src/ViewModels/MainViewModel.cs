/*
 * Builds the main page from two child view models that the constructor receives: the menu and the
 * offers. Page initialization is passed on to the offers model only; the menu model gets no
 * InitializeAsync call here.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The main page: the menu beside the home offers.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService,
            MenuViewModel menuViewModel, AllOffersViewModel allOffersViewModel)
            : base(connectionService, navigationService, dialogService)
        {
            MenuViewModel = menuViewModel;
            AllOffersViewModel = allOffersViewModel;
        }

        public MenuViewModel MenuViewModel { get; }

        public AllOffersViewModel AllOffersViewModel { get; }

        /// <summary>
        /// The navigation data goes unchanged to AllOffersViewModel, and its task is returned so
        /// the caller awaits the offers load.
        /// </summary>
        public override Task InitializeAsync(object data) => AllOffersViewModel.InitializeAsync(data);
    }
}
