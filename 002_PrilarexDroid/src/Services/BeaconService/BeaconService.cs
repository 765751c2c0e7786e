using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Prilarex.Droid.Services.BeaconService
{
    /// <summary>
    /// The service that looks for the markets' beacons while the app is in front.
    /// </summary>
    [Service]
    public class BeaconService : Service
    {
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Log.Debug(nameof(BeaconService), "Started");
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            Log.Debug(nameof(BeaconService), "Stopped");
            base.OnDestroy();
        }

        public override IBinder OnBind(Intent intent) => null;
    }
}
