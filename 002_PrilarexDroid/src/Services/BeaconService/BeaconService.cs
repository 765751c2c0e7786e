/*
 * Android service that starts beacon scanning through the IAltBeaconService from DependencyService
 * and copies each ranging result into GlobalVariablesClass.listadetagsFinal. The first start gets
 * the beacon service, subscribes to it, initializes it and starts monitoring; every start,
 * including later ones, calls StartRanging. Returning Sticky asks Android to recreate the service
 * after the system kills it. On destroy, the list handler is detached.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Prilarex.GlobalClasses;
using Prilarex.Interfaces;
using Prilarex.Models;
using Xamarin.Forms;

namespace Prilarex.Droid.Services.BeaconService
{
    /// <summary>
    /// The service that looks for the markets' beacons while the app is in front; the beacons in
    /// range are kept in GlobalVariablesClass.listadetagsFinal.
    /// </summary>
    [Service]
    public class BeaconService : Service
    {
        private IAltBeaconService _altBeaconService;

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Log.Debug(nameof(BeaconService), "Started");
            // The null check keeps repeated starts from adding the handler twice or initializing
            // again.
            if (_altBeaconService == null)
            {
                _altBeaconService = DependencyService.Get<IAltBeaconService>();
                _altBeaconService.ListChanged += OnListChanged;
                // Initialization must come before StartMonitoring, which uses the manager and
                // region that it creates.
                _altBeaconService.InitializeService();
                _altBeaconService.StartMonitoring();
            }
            _altBeaconService.StartRanging();
            return StartCommandResult.Sticky;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Each pass overwrites the global list, so it holds only the latest beacons in range.
            GlobalVariablesClass.listadetagsFinal = e.Data;
            Log.Debug(nameof(BeaconService), "Beacons in range: " + e.Data.Count);
        }

        public override void OnDestroy()
        {
            Log.Debug(nameof(BeaconService), "Stopped");
            if (_altBeaconService != null)
            {
                _altBeaconService.ListChanged -= OnListChanged;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Returning null means the service can only be started, not bound.
        /// </summary>
        public override IBinder OnBind(Intent intent) => null;
    }
}
