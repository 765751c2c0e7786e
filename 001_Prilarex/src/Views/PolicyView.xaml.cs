/*
 * Builds a XAML page and points its Browser element at a fixed web address.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PolicyView : ContentPage
    {
        public PolicyView()
        {
            // Runs first so that Browser exists before its Source is set.
            InitializeComponent();
            Browser.Source = "https://policy.example/termos/privacidade";

        }
    }
}
