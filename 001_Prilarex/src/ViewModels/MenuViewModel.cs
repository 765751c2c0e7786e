/*
 * Backs the side menu. On construction it fills MenuItems according to a global navigation status,
 * then starts loading the user's greeting and photo without waiting for it. With a connection, the
 * profile comes from the server and is also cached under "CustomerProfileCache". Without one, that
 * same cache is read back and a no-connection toast is shown. Tapping an entry navigates to the
 * view model type stored on it; when the entry's text is "Log out", the stored user id, name and
 * back stack are cleared first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.Enumerations;
using Prilarex.Models;
using Prilarex.Models.CachesClass.Caches;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Profile;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class MenuViewModel : ViewModelBase
    {
        private ProfileClass profileClass;
        /// <summary>
        /// Backing field for Photo; writing this public field directly skips the Photo setter.
        /// </summary>
        public ImageSource photo;

        /// <summary>
        /// Handles both the profile cache read and the cache write; the online load writes the
        /// entry that the offline load reads back.
        /// </summary>
        BaseService baseService;

        private readonly IProfile _profile;

        public MenuViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            ISettingsService settingsService,
            IProfile profileService)
            : base(connectionService, navigationService, dialogService)
        {
            _profile = profileService;
            baseService = new BaseService();
            _settingsService = settingsService;
            // The collection must exist before LoadMenuItems runs, because that method only calls
            // Add on it.
            MenuItems = new ObservableCollection<MainMenuItem>();
            // This also starts the fire-and-forget profile load, so construction returns before
            // Name and Photo are set.
            LoadMenuItems();

        }

        private ObservableCollection<MainMenuItem> _menuItems;
        private readonly ISettingsService _settingsService;
        public string foto;
        public string nome;
        public string name;

        /// <summary>
        /// Computed on every read from the settings service, with no change notification; a null
        /// user name yields "Hello ".
        /// </summary>
        public string WelcomeText => "Hello " + _settingsService.UserNameSetting;

        /// <summary>
        /// Each read of this property builds a new Command bound to the handler.
        /// </summary>
        public ICommand MenuItemTappedCommand => new Command(OnMenuItemTapped);

        public ICommand GoToHelpGuideCommand => new Command(GoToHelpGuide);

        public ObservableCollection<MainMenuItem> MenuItems
        {
            get => _menuItems;
            set
            {
                _menuItems = value;
                // Notifies by a literal name, so renaming the property means changing this string
                // too.
                OnPropertyChanged("MenuItems");
            }
        }

        public ImageSource Photo
        {
            get => photo;
            set => SetValue(ref photo, value);
        }

        public string Name
        {
            get => name;
            set => SetValue(ref name, value);
        }

        private void GoToHelpGuide(object obj)
        {
            _navigationService.NavigateToAsync<HelpGuideViewModel>();
        }

        private void OnMenuItemTapped(object menuItemTappedEventArgs)
        {
            // If either cast fails, item is null, for example when the parameter is not an
            // ItemTappedEventArgs; that null then reaches the navigation call as a null type.
            var item = (menuItemTappedEventArgs as ItemTappedEventArgs)?.Item as MainMenuItem;
            // The settings and back stack are cleared before the navigation call below, which runs
            // for every tapped item, including this one.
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
        /// Menu contents depend on statusTypeNavigation: 0 gives seven entries ending in
        /// registration and the privacy policy, 1 gives seventeen including delivery, orders, the offers radar,
        /// clubs, loyalty, card, coupons, profile and notifications. Any other value leaves the list empty, but the profile still loads.
        /// </summary>
        private void LoadMenuItems()
        {
            // Read once, at construction; changing the global status later does not rebuild this
            // list.
            switch (GlobalClasses.GlobalVariablesClass.statusTypeNavigation)
            {
                case Constants.CheckRegisterPageActive.NotRegistered:
                    MenuItems.Add(new MainMenuItem { MenuText = "Página Inicial", ViewModelToLoad = typeof(MainViewModel), MenuItemType = MenuItemType.MainPage});
                    MenuItems.Add(new MainMenuItem { MenuText = "Encartes", ViewModelToLoad = typeof(EncartesViewModel), MenuItemType = MenuItemType.Encarts });
                    MenuItems.Add(new MainMenuItem { MenuText = "Ofertas do Dia", ViewModelToLoad = typeof(OfferDayViewModel), MenuItemType = MenuItemType.OfferDay });
                    MenuItems.Add(new MainMenuItem { MenuText = "Lista de Compras", ViewModelToLoad = typeof(ShopListViewModel), MenuItemType = MenuItemType.ShopList });
                    MenuItems.Add(new MainMenuItem { MenuText = "Mercados", ViewModelToLoad = typeof(MarketsViewModel), MenuItemType = MenuItemType.Markets });
                    MenuItems.Add(new MainMenuItem { MenuText = "Cadastro", ViewModelToLoad = typeof(RegistrationViewModel), MenuItemType = MenuItemType.Register });
                    MenuItems.Add(new MainMenuItem { MenuText = "Política de privacidade", ViewModelToLoad = typeof(PolicyViewModel), MenuItemType = MenuItemType.policy });

                    break;

                case Constants.CheckRegisterPageActive.RegisterClient:
                    MenuItems.Add(new MainMenuItem { MenuText = "Página Inicial", ViewModelToLoad = typeof(MainViewModel), MenuItemType = MenuItemType.MainPage });
                    MenuItems.Add(new MainMenuItem { MenuText = "Encartes", ViewModelToLoad = typeof(EncartesViewModel), MenuItemType = MenuItemType.Encarts });
                    MenuItems.Add(new MainMenuItem { MenuText = "Delivery", ViewModelToLoad = typeof(Delivery.BookletViewModel), MenuItemType = MenuItemType.Encarts });
                    MenuItems.Add(new MainMenuItem { MenuText = "Pedidos", ViewModelToLoad = typeof(Delivery.RequestViewModel), MenuItemType = MenuItemType.Request });
                    MenuItems.Add(new MainMenuItem { MenuText = "Lista de Compras", ViewModelToLoad = typeof(ShopListViewModel), MenuItemType = MenuItemType.ShopList });
                    MenuItems.Add(new MainMenuItem { MenuText = "Ofertas do Dia", ViewModelToLoad = typeof(OfferDayViewModel), MenuItemType = MenuItemType.OfferDay });
                    MenuItems.Add(new MainMenuItem { MenuText = "Ofertas para você", ViewModelToLoad = typeof(PersonOfferViewModel), MenuItemType = MenuItemType.OfferDay });
                    MenuItems.Add(new MainMenuItem { MenuText = "Radar de Ofertas", ViewModelToLoad = typeof(RadarOfferAndroidViewModel), MenuItemType = MenuItemType.OfferDay });
                    MenuItems.Add(new MainMenuItem { MenuText = "Compre on-line", ViewModelToLoad = typeof(DeliveryCategoryViewModel), MenuItemType = MenuItemType.Request });
                    MenuItems.Add(new MainMenuItem { MenuText = "Clubes", ViewModelToLoad = typeof(ClubsAllViewModel), MenuItemType = MenuItemType.Clubs });
                    MenuItems.Add(new MainMenuItem { MenuText = "Fidelidade", ViewModelToLoad = typeof(FidelityViewModel), MenuItemType = MenuItemType.Fidelity });
                    MenuItems.Add(new MainMenuItem { MenuText = "Faça seu cartão NORTEMAX", ViewModelToLoad = typeof(CardViewModel), MenuItemType = MenuItemType.Card });
                    MenuItems.Add(new MainMenuItem { MenuText = "Cupons de Desconto", ViewModelToLoad = typeof(DiscountCouponsPageViewModel), MenuItemType = MenuItemType.DiscountCoupons });
                    MenuItems.Add(new MainMenuItem { MenuText = "Mercados", ViewModelToLoad = typeof(MarketsViewModel), MenuItemType = MenuItemType.Markets });
                    MenuItems.Add(new MainMenuItem { MenuText = "Meu Perfil", ViewModelToLoad = typeof(ProfileViewModel), MenuItemType = MenuItemType.Profile });
                    MenuItems.Add(new MainMenuItem { MenuText = "Notificações", ViewModelToLoad = typeof(NotificationViewModel), MenuItemType = MenuItemType.Notifications });
                    MenuItems.Add(new MainMenuItem { MenuText = "Política de privacidade", ViewModelToLoad = typeof(PolicyViewModel), MenuItemType = MenuItemType.policy });
                    break;
                default:
                    break;
            }
            // Runs after the switch in every case, including the default one that adds no entries.
            LoadUserItensAsync();
        }


        private async void LoadUserItensAsync()
        {
            var con = await _connectionService.CheckConnection();
            if (!con.IsSuccess)
            {
                // Offline fallback that reads the list written by the online branch; if no cached
                // list comes back, only the toast appears.
                var profile = await baseService.GetFromCache<List<UserCache>>("CustomerProfileCache");


                if (profile is { })
                {

                    // Each entry overwrites Name and Photo, so with several entries the last one
                    // wins; the online branch writes a one-entry list, and an empty list leaves
                    // both unchanged.
                    foreach (UserCache up in profile)
                    {
                        Name = "Olá, " + up.Nome;
                        if (!string.IsNullOrEmpty(up.Foto))
                        {
                            // The string becomes an ImageSource through Xamarin.Forms' implicit
                            // string conversion; a null or empty photo falls back to the
                            // userprofile.png name.
                            Photo = up.Foto;
                        }
                        else
                        {
                            Photo = "userprofile.png";
                        }
                    }


                    // Shown for ten seconds whether or not the cache held a profile.
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
            }
            else
            {

                // The server call is keyed by the encrypted global id; the greeting is set only
                // when the result is a ProfileClass.
                var resul = await _profile.GetPersonData(GlobalClasses.GlobalVariablesClass.urlPrilarex + "meu_perfil", GlobalClasses.GlobalVariablesClass.id_criptGlobal);

                // When resul is null or holds another type, neither the cache nor Name and Photo
                // change, and no message is shown.
                if (resul is { } && resul.Result is ProfileClass)
                {
                    var user = resul.Result as ProfileClass;
                    List<UserCache> upClass = new List<UserCache>()
                    {
                        new UserCache
                        {
                            Nome = user.Nome,
                            Foto = user.Foto
                        }
                    };

                    // Written with an expiry ten minutes from now, under the same key that the
                    // offline branch reads.
                    await baseService.InsertObject("CustomerProfileCache", upClass, DateTimeOffset.Now.AddMinutes(10));

                    Name = "Olá, " + user.Nome;

                    // Same fallback as the offline branch, so both paths show userprofile.png when
                    // the profile has no photo.
                    if (!string.IsNullOrEmpty(user.Foto))
                    {
                        Photo = user.Foto;
                    }
                    else
                    {
                        Photo = "userprofile.png";
                    }
                }
            }
        }
    }
}
