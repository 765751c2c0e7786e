/*
 * Declares no members of its own, and its constructor only forwards the connection, navigation and
 * dialog services to ViewModelBase, which supplies all behaviour.
 */
using GalaSoft.MvvmLight.Command;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;



namespace Prilarex.ViewModels
{
    public class RadarViewModel : ViewModelBase
    {
        public RadarViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
