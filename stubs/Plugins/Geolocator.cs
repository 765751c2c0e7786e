// Stand-in for Plugin.Geolocator: the device's position comes from PRILAREX_POSITION="lat,lng"; without it location is off and positions are null.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// Holds only latitude and longitude; the plugin's Position also carries accuracy, altitude,
    /// heading, speed and timestamp.
    /// </summary>
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }

    public class GeolocatorImplementation
    {
        public bool IsGeolocationEnabled => DevicePosition() != null;

        public Task<Position> GetPositionAsync() => Task.FromResult(DevicePosition());

        public Task<Position> GetLastKnownLocationAsync() => Task.FromResult(DevicePosition());

        static Position DevicePosition()
        {
            var text = Environment.GetEnvironmentVariable("PRILAREX_POSITION");
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parts = text.Split(',');
            return new Position
            {
                Latitude = double.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture)
            };
        }
    }
}
