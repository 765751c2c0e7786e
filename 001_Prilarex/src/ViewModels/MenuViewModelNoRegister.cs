/*
 * Serves the menu for unregistered users. The constructor fills MenuItems with a fixed list of
 * four entries, and no profile lookup or cache access takes place. Taps are handled as in
 * MenuViewModel: the target view model type is read from the tapped MainMenuItemNoRegister, and a
 * "Log out" entry clears the stored user id, name and back stack before navigating.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.Enumerations;
using Prilarex.Models;
using Prilarex.ViewModels.Base;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class MenuViewModelNoRegister : ViewModelBase
    {
        private ObservableCollection<MainMenuItemNoRegister> _menuItems;
        private readonly ISettingsService _settingsService;

        public MenuViewModelNoRegister(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            ISettingsService settingsService)
            : base(connectionService, navigationService, dialogService)
        {
            _settingsService = settingsService;
            // Created before LoadMenuItems, which only appends to it.
            MenuItems = new ObservableCollection<MainMenuItemNoRegister>();
            LoadMenuItems();
        }

        public string WelcomeText => "Hello " + _settingsService.UserNameSetting;

        /// <summary>
        /// A fresh Command is built on each read.
        /// </summary>
        public ICommand MenuItemTappedCommand => new Command(OnMenuItemTapped);

        public ICommand GoToHelpGuideCommand => new Command(GoToHelpGuide);

        public ObservableCollection<MainMenuItemNoRegister> MenuItems
        {
            get => _menuItems;
            set
            {
                _menuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }

        private void GoToHelpGuide(object obj)
        {
            _navigationService.NavigateToAsync<HelpGuideViewModel>();
        }

        private void OnMenuItemTapped(object menuItemTappedEventArgs)
        {
            // Items of any other type, including MainMenuItem, leave item null, and that null type
            // is still passed on to navigation.
            var item = (menuItemTappedEventArgs as ItemTappedEventArgs)?.Item as MainMenuItemNoRegister;
            if (item is { } && item.MenuText == "Log out")
            {
                _settingsService.UserIdSetting = null;
                _settingsService.UserNameSetting = null;
                _navigationService.ClearBackStack();
            }
            var viewModelToLoad = item?.ViewModelToLoad;

            _navigationService.NavigateToAsync(viewModelToLoad);
        }

        /// <summary>
        /// The four entries always appear in this order, independent of the global navigation
        /// status that MenuViewModel switches on.
        /// </summary>
        private void LoadMenuItems()
        {
            MenuItems.Add(new MainMenuItemNoRegister { MenuText = "Encartes", ViewModelToLoad = typeof(EncartesViewModel), MenuItemType = MenuItemType.Encarts });
            MenuItems.Add(new MainMenuItemNoRegister { MenuText = "Ofertas do Dia", ViewModelToLoad = typeof(OfferDayViewModel), MenuItemType = MenuItemType.OfferDay });
            MenuItems.Add(new MainMenuItemNoRegister { MenuText = "Lista de Compras", ViewModelToLoad = typeof(ShopListViewModel), MenuItemType = MenuItemType.ShopList });
            MenuItems.Add(new MainMenuItemNoRegister { MenuText = "Mercados", ViewModelToLoad = typeof(MarketsViewModel), MenuItemType = MenuItemType.Markets });
        }
    }
}
