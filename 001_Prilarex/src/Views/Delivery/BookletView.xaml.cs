/*
 * Code-behind for a compiled XAML page whose list drops each selection as soon as it is made.
 */
using Prilarex.Models.Delivery;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace Prilarex.Views.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookletView : ContentPage
    {
        public BookletView()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates lstView; clearing the selection lets
            // the same row be tapped again.
            lstView.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
        }
    }
}
