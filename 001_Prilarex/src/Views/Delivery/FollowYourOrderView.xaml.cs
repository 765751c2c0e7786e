/*
 * Page that loads its compiled XAML layout and stops its list from keeping a selected row.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FollowYourOrderView : ContentPage
    {
        public FollowYourOrderView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets lstInformacoes; clearing SelectedItem
            // removes each tap's highlight.
            lstInformacoes.ItemSelected += (sender, e) =>
            ((ListView)sender).SelectedItem = null;
        }
    }
}
