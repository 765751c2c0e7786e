/*
 * Shows a full-screen page whose browser element opens a fixed address, with the navigation bar
 * hidden and the hardware back button suppressed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Cardview : ContentPage
    {
        public Cardview()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Browser.Source = "https://cards.example/";
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays open instead of
            // being popped.
            return true;
        }
    }
}
