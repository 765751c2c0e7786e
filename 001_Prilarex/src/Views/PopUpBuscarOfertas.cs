using Xamarin.Forms;

namespace Prilarex.Views
{
    /// <summary>
    /// The offers of the store chosen on the search page.
    /// </summary>
    public class PopUpBuscarOfertas : ContentPage
    {
    }
}
