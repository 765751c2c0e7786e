using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryCategoryView : ContentPage
    {
        public DeliveryCategoryView()
        {
            InitializeComponent();

            // Clearing the selection raises ItemSelected again with a null item, which the
            // behavior does not pass on to the bound command.
            lstView.ItemSelected += (sender, e) => {
                if (sender is ListView listView) {
                    // Deselecting lets the same category be tapped again.
                    listView.SelectedItem = null;
                }
            };
        }
    }
}
