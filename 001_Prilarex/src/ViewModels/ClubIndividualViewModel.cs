using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// A club of the clubs screen.
    /// </summary>
    public class ClubIndividualViewModel : ViewModelBase
    {
        public ClubIndividualViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
