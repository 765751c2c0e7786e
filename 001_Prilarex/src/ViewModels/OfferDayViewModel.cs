using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The offers of the day screen, opened from the menu.
    /// </summary>
    public class OfferDayViewModel : ViewModelBase
    {
        public OfferDayViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
