/*
 * Adds nothing to ViewModelBase: the constructor only forwards the connection, navigation and
 * dialog services, so all behaviour comes from the base class.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    public class MarketsBeaconManualViewModel : ViewModelBase
    {
        public MarketsBeaconManualViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {

        }
    }
}
