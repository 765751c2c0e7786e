/*
 * Xamarin.Forms page whose content is defined in its XAML and built when the page is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationsView : ContentPage
    {
        public InformationsView()
        {
            // Creates the XAML-declared controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
