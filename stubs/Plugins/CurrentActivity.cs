// Stand-in for Plugin.CurrentActivity: the activity in front, which other plugins act through.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}
