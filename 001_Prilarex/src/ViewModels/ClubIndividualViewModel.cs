using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.Clubes;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// A club the customer is not in, opened from a related club's tap: the club's details with
    /// its related clubs, whose taps are ClubDetailsCommand.
    /// </summary>
    public class ClubIndividualViewModel : ClubDetailsViewModel
    {
        public ClubIndividualViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IClubeService clubeService)
            : base(connectionService, navigationService, dialogService, clubeService)
        {
        }

        public ICommand ClubDetailsCommand => ClubsCommand;
    }
}
