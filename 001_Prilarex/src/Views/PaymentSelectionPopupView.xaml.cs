/*
 * Shows a popup page whose bindings come from a view model built from the card type passed to the
 * constructor.
 */
using Prilarex.CustomControls;
using Prilarex.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSelectionPopupView : PopupPage
    {
		PaymentSelectionPopupViewModel _viewModel;

        public PaymentSelectionPopupView(int cardType)
        {
            InitializeComponent();
			// The field and the binding context hold the same view model instance.
			BindingContext = _viewModel = new PaymentSelectionPopupViewModel(cardType);
		}

     
    }
}
