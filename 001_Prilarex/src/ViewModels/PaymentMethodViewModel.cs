/*
 * Holds the payment page's state: two fixed card-type options, a fixed total text, the chosen card
 * brand and the coupon status. Choosing a card type opens PaymentSelectionPopupView with that
 * type's id. The popup's view model sends the brand back through MessagingCenter, and the
 * subscription made in the constructor stores it in CardChoiced. Applying a coupon only changes
 * StatusCoupon's text, and the summary command navigates to PurchaseSummaryViewModel.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the payment on delivery: debit or credit card (the card's brand is chosen in
    /// PaymentSelectionPopupView), the discount coupon and the order's fixed total.
    /// </summary>
    public class PaymentMethodViewModel : ViewModelBase
    {
        private string _cardChoiced;
        private string _statusCoupon;

        /// <summary>
        /// CardTypeChoiced parses the id it receives with int.Parse, so ids passed to it must be
        /// numeric; 1 and 2 are the values the popup reads as debit and credit.
        /// </summary>
        public string Id1 { get; set; }
        public string TextOptions1 { get; set; }
        public string Id2 { get; set; }
        public string TextOptions2 { get; set; }
        public string TotalValue { get; set; }

        public string CardChoiced
        {
            get => _cardChoiced;
            set => SetValue(ref _cardChoiced, value);
        }

        public string StatusCoupon
        {
            get => _statusCoupon;
            set => SetValue(ref _statusCoupon, value);
        }

        /// <summary>
        /// Both card commands share CardTypeChoiced, so only the string parameter tells debit from
        /// credit.
        /// </summary>
        public ICommand DebitChoicedCommand => new RelayCommand<string>(CardTypeChoiced);
        public ICommand CardChoicedCommand => new RelayCommand<string>(CardTypeChoiced);
        public ICommand ApplyCupomCommand => new RelayCommand<string>(ApplyCupomMethod);
        public ICommand PurchaseSummaryCommand => new RelayCommand(PurchaseSummaryPage);

        public PaymentMethodViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
            Id1 = "1";
            TextOptions1 = "Cartão de Débito";
            Id2 = "2";
            TextOptions2 = "Cartão de Crédito";
            TotalValue = "R$ 155,69";

            // The sender type and the "CardChoiced" name must match what
            // PaymentSelectionPopupViewModel sends, or the brand never arrives.
            MessagingCenter.Subscribe<PaymentSelectionPopupViewModel, string>(this, "CardChoiced", (sender, card) =>
            {
                CardChoiced = card;
            });
        }

        async void CardTypeChoiced(string id)
        {
            // int.Parse throws on a null or non-numeric id.
            await PopupNavigation.Instance.PushAsync(new PaymentSelectionPopupView(int.Parse(id)));
        }

        async void ApplyCupomMethod(string cupom)
        {
            if (String.IsNullOrEmpty(cupom))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir um Cupom");
                return;
            }
            // Example: "PROMO" gives "Cupom PROMO adicionado"; TotalValue is left unchanged.
            StatusCoupon = "Cupom " + cupom + " adicionado";
        }

        async void PurchaseSummaryPage()
        {
            await _navigationService.NavigateToAsync<PurchaseSummaryViewModel>();
        }
    }
}
