// Stand-in for the AltBeacon library (Org.Altbeacon.Beacon): the beacon manager that monitors and ranges regions.
// The device's radio: the beacons in range are PRILAREX_BEACONS ("uuid,major,minor;..."), none when unset; each
// ranging start makes one ranging pass.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Org.Altbeacon.Beacon
{
    public class Identifier
    {
        readonly string value;

        Identifier(string value) { this.value = value; }

        public static Identifier Parse(string value) => new Identifier(value.Trim());

        public override string ToString() => value;

        public override bool Equals(object other) => other is Identifier identifier && string.Equals(value, identifier.value, StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => value.ToLowerInvariant().GetHashCode();
    }

    public class Beacon
    {
        public Beacon(Identifier id1, Identifier id2, Identifier id3) { Id1 = id1; Id2 = id2; Id3 = id3; }

        public Identifier Id1 { get; }
        public Identifier Id2 { get; }
        public Identifier Id3 { get; }
    }

    public class Region
    {
        /// <summary>
        /// The unique id is dropped here. AltBeacon's Region keeps it, returns it from getUniqueId
        /// and compares regions by it.
        /// </summary>
        public Region(string uniqueId, Identifier id1, Identifier id2, Identifier id3)
        {
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
        }

        public Identifier Id1 { get; }
        public Identifier Id2 { get; }
        public Identifier Id3 { get; }

        /// <summary>A null identifier matches any beacon's.</summary>
        public bool MatchesBeacon(Beacon beacon) =>
            (Id1 == null || Id1.Equals(beacon.Id1)) && (Id2 == null || Id2.Equals(beacon.Id2)) && (Id3 == null || Id3.Equals(beacon.Id3));
    }

    public interface IRangeNotifier
    {
        void DidRangeBeaconsInRegion(ICollection<Beacon> beacons, Region region);
    }

    public class BeaconManager
    {
        static BeaconManager instance;
        readonly HashSet<IRangeNotifier> rangeNotifiers = new HashSet<IRangeNotifier>();

        public static BeaconManager GetInstanceForApplication(Context context) => instance ?? (instance = new BeaconManager());

        public void AddRangeNotifier(IRangeNotifier notifier) => rangeNotifiers.Add(notifier);

        // No notifier of entering or leaving a region is set here, so monitoring has nothing to tell.
        public void StartMonitoringBeaconsInRegion(Region region) { }

        /// <summary>
        /// Calls each notifier once, at once and on the caller's thread. AltBeacon instead keeps
        /// calling them after every scan cycle until ranging in the region is stopped.
        /// </summary>
        public void StartRangingBeaconsInRegion(Region region)
        {
            var beacons = InRange().Where(region.MatchesBeacon).ToList();
            foreach (var notifier in rangeNotifiers.ToList())
                notifier.DidRangeBeaconsInRegion(beacons, region);
        }

        static IEnumerable<Beacon> InRange()
        {
            var setting = Environment.GetEnvironmentVariable("PRILAREX_BEACONS") ?? "";
            foreach (var entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(',');
                if (parts.Length == 3)
                    yield return new Beacon(Identifier.Parse(parts[0]), Identifier.Parse(parts[1]), Identifier.Parse(parts[2]));
            }
        }
    }
}
