using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The main page: the menu beside the home offers.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
