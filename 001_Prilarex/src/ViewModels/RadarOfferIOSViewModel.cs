/*
 * Adds nothing beyond a constructor that forwards the connection, navigation and dialog services
 * unchanged to ViewModelBase, so its behaviour is entirely inherited from that base class.
 */
using GalaSoft.MvvmLight.Command;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;



namespace Prilarex.ViewModels
{
    public class RadarOfferIOSViewModel : ViewModelBase
    {
        public RadarOfferIOSViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
