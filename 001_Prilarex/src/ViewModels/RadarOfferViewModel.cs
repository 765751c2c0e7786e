/*
 * Has only a constructor, which hands the connection, navigation and dialog services to
 * ViewModelBase unchanged, so everything it does comes from that base class.
 */
using GalaSoft.MvvmLight.Command;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;



namespace Prilarex.ViewModels
{
    public class RadarOfferViewModel : ViewModelBase
    {
        public RadarOfferViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
