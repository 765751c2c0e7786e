/*
 * Holds no members beyond its constructor, which passes the connection, navigation and dialog
 * services straight to ViewModelBase, so all its behaviour comes from there.
 */
using GalaSoft.MvvmLight.Command;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;



namespace Prilarex.ViewModels
{
    public class RadarOfferAndroidViewModel : ViewModelBase
    {
        public RadarOfferAndroidViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
