/*
 * Popup page code-behind that loads its compiled XAML, then binds it to a new
 * PopUpListaComprasViewModel.
 */
using Prilarex.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpListShop : PopupPage
    {
        public PopUpListShop()
        {
            InitializeComponent();
            // Each popup instance gets its own view model, so no state carries over between
            // openings.
            BindingContext = new PopUpListaComprasViewModel();
        }
    }
}
