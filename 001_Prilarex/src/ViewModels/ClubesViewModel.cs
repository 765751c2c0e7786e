using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The view model ClubesView's tap on a club the customer is not in names.
    /// </summary>
    public class ClubesViewModel : ViewModelBase
    {
        public ClubesViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
