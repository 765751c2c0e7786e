using Xamarin.Forms;

namespace Prilarex.Views
{
    /// <summary>
    /// The home page that the search page goes back to.
    /// </summary>
    public class HomePagePrilarex : ContentPage
    {
    }
}
