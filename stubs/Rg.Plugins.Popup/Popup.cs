// Stand-in for Rg.Plugins.Popup's Popup.Init: the device shows popups from PopupNavigation's stack, so there is nothing to set up.
using Android.App;
using Android.OS;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
