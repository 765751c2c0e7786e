/*
 * Handles leaving the help guide: reads a stored marker from the application's property dictionary
 * and navigates to the main view model when it equals "Selecionado", otherwise to the market
 * choice view model.
 */
using Prilarex.Behaviors.Validation;
using Prilarex.Contracts.Services.Data;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using System.Reactive.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class HelpGuideViewModel : ViewModelBase
    {
        #region Properties
        /// <summary>
        /// Keeps its value between calls, so when the key is missing the value from an earlier
        /// call, null at first, decides the route.
        /// </summary>
        public string selMarket;
        #endregion
        private readonly IAuthenticationService _authenticationService;
        private readonly ISettingsService _settingsService;
        private readonly ValidationData validationData;
        public HelpGuideViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IAuthenticationService authenticationService, ISettingsService settingsService) : base(connectionService, navigationService, dialogService)
        {
            _authenticationService = authenticationService;
            _settingsService = settingsService;
        }
        public ICommand GoToMasterCommand => new RelayCommand(GoToMaster);
        async void GoToMaster()
        {
            if (Application.Current.Properties.ContainsKey("Selecionadomarket"))
                selMarket = Application.Current.Properties["Selecionadomarket"] as string;
            if (selMarket == "Selecionado")
            {
                await _navigationService.NavigateToAsync<MainViewModel>();
            }
            else
            {
                await _navigationService.NavigateToAsync<MarketChoiceViewModel>();
            }
        }
    }
}
