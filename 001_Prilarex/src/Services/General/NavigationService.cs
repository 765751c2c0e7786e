/*
 * Maps a view model type to its page, creates both, and shows the page by replacing
 * Application.Current.MainPage, pushing it onto the current stack, or swapping a master-detail
 * page's detail. Every path goes through CreatePage, which finds the page type by name, builds it
 * by reflection and binds it to a view model resolved from AppContainer. Back navigation and stack
 * clearing act on CurrentNavigation, which is the detail's stack when the main page is a
 * master-detail page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels;
using Prilarex.ViewModels.Base;
using Xamarin.Forms;

namespace Prilarex.Services.General
{
    /// <summary>
    /// Opens the page of a view model: the page is found by the views' naming, gets the view model
    /// as its BindingContext and the view model gets the navigation parameter. The main page and
    /// sign-up start a new stack; other pages are pushed.
    /// </summary>
    public class NavigationService : INavigationService
    {
        private readonly ISettingsService _settingsService;

        public NavigationService() : this(null)
        {
        }

        public NavigationService(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// The first page: sign-up when no customer is stored, the help guide while no market is
        /// chosen, else the main page.
        /// </summary>
        public Task InitializeAsync()
        {
            var properties = Application.Current.Properties;
            // Only the key's presence is checked; its value is not read.
            if (!properties.ContainsKey("idcript"))
                return NavigateToAsync<RegistrationViewModel>();
            // A missing key, a value that is not a string, or any string other than "Selecionado"
            // leads to the help guide.
            if (!properties.TryGetValue("Selecionadomarket", out var market) || market as string != "Selecionado")
                return NavigateToAsync<HelpGuideViewModel>();
            return NavigateToAsync<MainViewModel>();
        }

        public Task NavigateToAsync<TViewModel>() => InternalNavigateToAsync(typeof(TViewModel), null);

        public Task NavigateToAsync<TViewModel>(object parameter) => InternalNavigateToAsync(typeof(TViewModel), parameter);

        /// <summary>
        /// A menu tap: the target replaces the main page's detail and the menu closes.
        /// </summary>
        public async Task NavigateToAsync(Type viewModelType)
        {
            if (viewModelType == null)
                return;
            // Without a master-detail main page, or for MainViewModel, the full path runs, so the
            // main view model's page can replace the root instead of becoming a detail.
            if (!(Application.Current.MainPage is MasterDetailPage mainPage) || viewModelType == typeof(MainViewModel))
            {
                await InternalNavigateToAsync(viewModelType, null);
                return;
            }
            var page = CreatePage(viewModelType, out var viewModel);
            // A new NavigationPage is used, so the previous detail's back stack is dropped.
            mainPage.Detail = new NavigationPage(page);
            mainPage.IsPresented = false;
            // Initialization runs after the page is shown and always gets a null parameter.
            await InitializeViewModel(viewModel, null);
        }

        public Task NavigateBackAsync() => CurrentNavigation.PopAsync();

        public Task PopToRootAsync() => CurrentNavigation.PopToRootAsync();

        public Task ClearBackStack()
        {
            var navigation = CurrentNavigation;
            // Removes every page below the top one; for example, stack [A, B, C] keeps only C. The
            // list is copied first because RemovePage changes the stack being read. An empty or
            // one-page stack removes nothing.
            foreach (var page in navigation.NavigationStack.Take(navigation.NavigationStack.Count - 1).ToList())
                navigation.RemovePage(page);
            return Task.FromResult(true);
        }

        private static INavigation CurrentNavigation =>
            Application.Current.MainPage is MasterDetailPage mainPage ? mainPage.Detail.Navigation : Application.Current.MainPage.Navigation;

        private async Task InternalNavigateToAsync(Type viewModelType, object parameter)
        {
            var page = CreatePage(viewModelType, out var viewModel);
            var current = Application.Current.MainPage;
            // A master-detail page becomes the root as it is, without a NavigationPage around it.
            if (page is MasterDetailPage)
                Application.Current.MainPage = page;
            else if (current == null || viewModelType == typeof(RegistrationViewModel))
                Application.Current.MainPage = new NavigationPage(page);
            else if (current is MasterDetailPage mainPage && mainPage.Detail is NavigationPage detail)
            {
                mainPage.IsPresented = false;
                await detail.PushAsync(page);
            }
            else if (current is NavigationPage navigationPage)
                await navigationPage.PushAsync(page);
            else
                Application.Current.MainPage = new NavigationPage(page);
            // The view model gets its parameter only after the page is shown, so the page is
            // visible before InitializeAsync completes.
            await InitializeViewModel(viewModel, parameter);
        }

        /// <summary>
        /// View models not derived from ViewModelBase, such as those built on BaseViewModel, get no
        /// initialization call.
        /// </summary>
        private static Task InitializeViewModel(object viewModel, object parameter) =>
            viewModel is ViewModelBase baseViewModel ? baseViewModel.InitializeAsync(parameter) : Task.FromResult(false);

        private static Page CreatePage(Type viewModelType, out object viewModel)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the page type
            // and throws without one.
            var page = (Page)Activator.CreateInstance(GetPageTypeForViewModel(viewModelType));
            viewModel = AppContainer.Resolve(viewModelType);
            page.BindingContext = viewModel;
            return page;
        }

        /// <summary>
        /// Prilarex.ViewModels[.Delivery].XViewModel opens Prilarex.Views[.Delivery].XView, but for
        /// the views named otherwise.
        /// </summary>
        private static Type GetPageTypeForViewModel(Type viewModelType)
        {
            string name;
            switch (viewModelType.Name)
            {
                case "RegistrationViewModel": name = "RegisterView"; break;
                case "ClubDetailsViewModel": name = "ClubsDetailsView"; break;
                case "NotificationViewModel": name = "NotificationsView"; break;
                case "CardViewModel": name = "Cardview"; break;
                case "MenuViewModel":
                case "MenuViewModelNoRegister": name = "MenuView"; break;
                // Every "ViewModel" in the name becomes "View". For example,
                // MenuViewModelNoRegister would map to MenuViewNoRegister, so it needs its own
                // case to reach MenuView.
                default: name = viewModelType.Name.Replace("ViewModel", "View"); break;
            }
            // For example, RegistrationViewModel in namespace Prilarex.ViewModels gives
            // Prilarex.Views.RegisterView. The lookup is case-sensitive and limited to the view
            // model's assembly, so names such as Cardview must match the page's spelling exactly.
            var pageTypeName = viewModelType.Namespace.Replace(".ViewModels", ".Views") + "." + name;
            return viewModelType.Assembly.GetType(pageTypeName)
                ?? throw new InvalidOperationException($"No page for {viewModelType.Name}: {pageTypeName}");
        }
    }
}
