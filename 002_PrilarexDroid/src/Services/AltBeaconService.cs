/*
 * Registered with Xamarin.Forms' DependencyService as the Android IAltBeaconService.
 * InitializeService must run first. It gets the app's BeaconManager, builds a region with no ids
 * and registers this object for ranging callbacks, and the start methods use that region. Each
 * ranging callback replaces the stored list and raises ListChanged with it, and PegarIdsIos
 * returns the latest list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Org.Altbeacon.Beacon;
using Prilarex.Interfaces;
using Prilarex.Models;
using Region = Org.Altbeacon.Beacon.Region;

[assembly: Xamarin.Forms.Dependency(typeof(Prilarex.Droid.Services.AltBeaconService))]
namespace Prilarex.Droid.Services
{
    /// <summary>
    /// Monitors and ranges every beacon through the beacon manager; each ranging pass gives the
    /// beacons in range as "uuid,major,minor".
    /// </summary>
    public class AltBeaconService : IAltBeaconService, IRangeNotifier
    {
        private BeaconManager _beaconManager;
        private Region _region;
        private List<string> _data = new List<string>();

        public event EventHandler<ListChangedEventArgs> ListChanged;

        public event EventHandler DataClearing;

        public void InitializeService()
        {
            _beaconManager = BeaconManager.GetInstanceForApplication(Android.App.Application.Context);
            // Null for all three ids makes the region match any beacon; the string is only the
            // region's name.
            _region = new Region("PrilarexBeacons", null, null, null);
            _beaconManager.AddRangeNotifier(this);
        }

        public void StartMonitoring() => _beaconManager.StartMonitoringBeaconsInRegion(_region);

        public void StartRanging() => _beaconManager.StartRangingBeaconsInRegion(_region);

        public void DidRangeBeaconsInRegion(ICollection<Beacon> beacons, Region region)
        {
            // The list is replaced, not merged, so a pass with no beacons empties it. Example: ids
            // U, 10 and 5 give "U,10,5".
            _data = beacons.Select(b => b.Id1 + "," + b.Id2 + "," + b.Id3).ToList();
            ListChanged?.Invoke(this, new ListChangedEventArgs(_data));
        }

        public List<string> PegarIdsIos() => _data;
    }
}
