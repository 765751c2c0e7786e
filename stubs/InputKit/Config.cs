// Stand-in for Plugin.InputKit.Platforms.Droid's Config.Init: the controls are plain Xamarin.Forms layouts, so there is nothing to set up.
using Android.App;
using Android.OS;

namespace Plugin.InputKit.Platforms.Droid
{
    public static class Config
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
