// Stand-in for Rg.Plugins.Popup.Pages' PopupPage: a content page shown over the current page, with its show/hide animation.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }
    }
}
