using Android.App;
using Android.Util;

namespace Prilarex.Droid.Services
{
    /// <summary>
    /// Starts the app's analytics. Google's analytics can't be had here: starting it is written to
    /// the log.
    /// </summary>
    public class GAService
    {
        private static GAService _instance;

        public static GAService GetGASInstance() => _instance ?? (_instance = new GAService());

        public bool IsInitialized { get; private set; }

        public void Initialize_NativeGAS(Activity activity)
        {
            IsInitialized = true;
            Log.Debug(Helpers.Settings.ActivityType, "Analytics started");
        }
    }
}
