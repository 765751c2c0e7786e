/*
 * A view model that adds no state or behavior beyond what ViewModelBase provides.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    public class BeaconsPricesViewModel : ViewModelBase
    {
        /// <summary>
        /// Hands all three services unchanged to the base constructor.
        /// </summary>
        public BeaconsPricesViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        { }
    }
}
