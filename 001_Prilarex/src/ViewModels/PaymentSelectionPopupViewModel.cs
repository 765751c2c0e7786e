using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the card brand popup; cardType is 1 for debit and 2 for credit. The chosen
    /// brand goes to the payment page as the "CardChoiced" message and the popup closes.
    /// </summary>
    public class PaymentSelectionPopupViewModel
    {
        private readonly int _cardType;

        public ICommand EloCardChoicedCommand => new RelayCommand<string>(CardChoiced);
        public ICommand MasterCardChoicedCommand => new RelayCommand<string>(CardChoiced);
        public ICommand VisaCardChoicedCommand => new RelayCommand<string>(CardChoiced);

        public PaymentSelectionPopupViewModel(int cardType)
        {
            _cardType = cardType;
        }

        async void CardChoiced(string card)
        {
            MessagingCenter.Send(this, "CardChoiced", card + (_cardType == 1 ? " - Débito" : " - Crédito"));
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
