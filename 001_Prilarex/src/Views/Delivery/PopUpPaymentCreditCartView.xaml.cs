/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpPaymentCreditCartView : ContentPage
	{
		public PopUpPaymentCreditCartView ()
		{
            // Builds the XAML-defined controls; this must run before they are used.
            InitializeComponent ();
		}
	}
}
