/*
 * Code-behind for a compiled XAML page whose list view drops each selection as soon as it is made.
 */
using Prilarex;
using Prilarex.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscountCouponsPageView : ContentPage
    {
        public DiscountCouponsPageView()
        {
            InitializeComponent();
            // Resetting the selection leaves no row highlighted, and tapping the same row again
            // raises ItemSelected again.
            listView.ItemSelected += (sender, e) => ((ListView)sender).SelectedItem = null;
        }
    }
}
