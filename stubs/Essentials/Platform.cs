// Stand-in for Xamarin.Essentials' Platform.Init: Share needs no activity on the device, so there is nothing to set up.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
