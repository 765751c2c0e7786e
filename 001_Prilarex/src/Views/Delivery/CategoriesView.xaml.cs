using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoriesView : ContentPage
    {
        public CategoriesView()
        {
            InitializeComponent();

            // Clearing the selection lets the same category be opened again.
            lstView.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
        }
    }
}
