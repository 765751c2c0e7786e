/*
 * Code-behind for the address page; the constructor only loads the compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressCompleteView : ContentPage
    {
        public AddressCompleteView()
        {
            InitializeComponent();
        }
    }
}
