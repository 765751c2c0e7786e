/*
 * A view model with no members of its own that hands the connection, navigation and dialog
 * services to ViewModelBase.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using GalaSoft.MvvmLight.Command;

namespace Prilarex.ViewModels
{
    public class TesteCampoViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor body is empty, so all setup is whatever the base constructor does with
        /// these three services.
        /// </summary>
        public TesteCampoViewModel(IConnectionService connectionService,
                                   INavigationService navigationService,
                                   IDialogService dialogService) : base(connectionService,
                                                                        navigationService,
                                                                        dialogService)
        {
        }
    }
}
