/*
 * A Xamarin.Forms page with no logic of its own; its content comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscountCouponsNoPageView : ContentPage
    {
        public DiscountCouponsNoPageView()
        {
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
