/*
 * Page code-behind that builds the XAML layout and, when the CEP entry loses focus, broadcasts the
 * entry's text through MessagingCenter under the "Cep" message, with this page as sender.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.General;
using Prilarex.CustomControls;
using FFImageLoading.Svg.Forms;
namespace Prilarex.Views.Delivery
{
    public partial class DeliveryPlaceView : ContentPage
    {
        private readonly IDialogService _dialogService;

        public DeliveryPlaceView()
		{
			InitializeComponent();
            _dialogService = new DialogService();
        }

        public void entryCep_TextChanged(object sender, TextChangedEventArgs e)
        {
            var oldValue = e.OldTextValue;
            var newValue = e.NewTextValue;
        }

        public void entryCep_Unfocused(object sender, FocusEventArgs e)
        {
            if (!e.IsFocused)
            {
                // The sender must be an Entry, or the cast throws InvalidCastException.
                var cep = ((Entry)sender).Text;
                // Only subscribers registered as Subscribe<object, string> for "Cep" receive this.
                MessagingCenter.Send<object, string>(this, "Cep", cep);
            }
        }
    }
}
