/*
 * Backs a purchase summary screen with two bindable commands whose handlers only give dialog
 * feedback. Finishing shows a toast. Clearing first asks the user to confirm and shows a toast
 * only if they agree. Both use the dialog service that the constructor passes to the base class.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class PurchaseSummaryViewModel : ViewModelBase
    {
        #region public properties
        /// <summary>
        /// Each read of these properties builds a new RelayCommand, so two reads return different
        /// instances.
        /// </summary>
        public ICommand FinishOrderCommand => new RelayCommand(FinishOrderMethod);
        public ICommand CleanOrderCommand => new RelayCommand(CleanOrderMethod);

        #endregion
        public PurchaseSummaryViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
        : base(connectionService, navigationService, dialogService)
        {
        }

#region methods
        async void CleanOrderMethod()
        {
            // If the user declines, the method returns without doing anything.
            if ((await _dialogService.ShowConfirm("Atencao!", "Voce deseja limpar seu carrinho e ir para a pagina inicial do aplicativo?")).Equals(true))
            {
                _dialogService.ShowToast("Limpar carrinho");
            }
        }

        void FinishOrderMethod()
        {
            _dialogService.ShowToast("Ordem finalizada");
        }
    #endregion
    }
}
