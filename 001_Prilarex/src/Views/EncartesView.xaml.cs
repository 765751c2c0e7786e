/*
 * Code-behind for the flyers page; the constructor only loads the compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EncartesView : ContentPage
    {
        public EncartesView()
        {
            InitializeComponent();
        }
    }
}
