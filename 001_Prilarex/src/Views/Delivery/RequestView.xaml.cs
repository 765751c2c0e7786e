/*
 * Loads the page's compiled XAML and clears the list's selection right after each pick, so no row
 * stays highlighted.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestView : ContentPage
    {
        public RequestView()
        {
            // Must run first so lstPedidos exists before its handler is attached.
            InitializeComponent();

            lstPedidos.ItemSelected += (sender, e) =>
            {
                if (sender is ListView listView)
                    listView.SelectedItem = null;
            };
        }

    }
}
