// Stand-in for Xamarin.Forms.GoogleMaps' FormsGoogleMaps.Init: the device shows Map from its pins and region, so there is nothing to set up.
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsGoogleMaps
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
