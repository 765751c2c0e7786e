/*
 * Defines a view model with no members of its own beyond a constructor that forwards the
 * connection, navigation and dialog services to ViewModelBase.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Services.BaseChacheService;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using static Prilarex.GlobalClasses.GlobalVariablesClass;

namespace Prilarex.ViewModels
{
    public class OfertasBeaconManuaisViewModel : ViewModelBase
    {

        /// <summary>
        /// Nothing is loaded at construction; all behaviour comes from the base class.
        /// </summary>
        public OfertasBeaconManuaisViewModel(
         IConnectionService connectionService,
         INavigationService navigationService,
         IDialogService dialogService

         ) : base(connectionService, navigationService, dialogService)
        {
        }
    }
}
