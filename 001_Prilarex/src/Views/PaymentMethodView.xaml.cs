/*
 * Page whose two click handlers each open an animated PaymentSelectionPopupView, passing 1 for the
 * debit choice and 2 for the card choice.
 */
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace Prilarex.Views {
	public partial class PaymentMethodView : global::Xamarin.Forms.ContentPage {
		
		public PaymentMethodView ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Event handlers must return void, so an exception thrown by the awaited push is not
		/// returned to the button that raised the event.
		/// </summary>
		private async void DebitChoicedClicked(object sender, System.EventArgs e)
		{
            await Navigation.PushPopupAsync(new PaymentSelectionPopupView(1), true);
		}

        private async void CardChoicedClicked(object sender, System.EventArgs e)
        {
            await Navigation.PushPopupAsync(new PaymentSelectionPopupView(2), true);
        }
	}
}
