/*
 * Declares a view model with no state or behaviour of its own, so everything it does comes from
 * ViewModelBase.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    public class DiscountCouponsNoPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Passes the three services straight to the base constructor and does nothing else.
        /// </summary>
        public DiscountCouponsNoPageViewModel(IConnectionService connectionService,
                                              INavigationService navigationService,
                                              IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
