/*
 * Builds the page from its XAML, then clears each list selection as soon as it happens, so no row
 * stays highlighted.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    public partial class SubCategoriesDeliveryView : ContentPage
    {
        public SubCategoriesDeliveryView()
        {
            InitializeComponent();
            lstView.ItemSelected += (sender, e) => ((ListView)sender).SelectedItem = null;
        }
    }
}
