/*
 * Gives the page one command that pops the navigation stack back to its root page, using the
 * navigation service kept by the base view model.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Prilarex.ViewModels.Delivery
{
    public class OrderViewModel : ViewModelBase
    {
        /// <summary>
        /// Each read of this property builds a new RelayCommand.
        /// </summary>
        public ICommand HomePageCommand => new RelayCommand(HomePage);

        public OrderViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }

        async void HomePage() => await _navigationService.PopToRootAsync();
    }
}
