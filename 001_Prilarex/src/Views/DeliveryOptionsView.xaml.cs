/*
 * Code-behind page that builds its XAML layout and clears the options list's selection after every
 * pick, so no row stays highlighted.
 */
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryOptionsView : ContentPage
    {
        public DeliveryOptionsView()
        {
            InitializeComponent();
            listOptions.ItemSelected += (sender, e) =>
            {
                var listView = (ListView)sender;
                // Clearing raises ItemSelected once more with a null item; setting null again
                // changes nothing, so this does not loop.
                listView.SelectedItem = null;
            };
        }              
    }
}
