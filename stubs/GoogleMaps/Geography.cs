// Stand-in for Xamarin.Forms.GoogleMaps' Position, Distance, MapSpan and camera updates: places and areas on the map.
namespace Xamarin.Forms.GoogleMaps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            // Latitude and longitude are kept as given, while the library's Position clamps them
            // to -90..90 and -180..180.
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public static Distance FromMeters(double meters) => new Distance(meters);
    }

    public class MapSpan
    {
        MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);
    }

    public class CameraUpdate
    {
        internal CameraUpdate(Position position, double zoom)
        {
            Position = position;
            Zoom = zoom;
        }

        public Position Position { get; }
        public double Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewPositionZoom(Position position, double zoom) => new CameraUpdate(position, zoom);
    }
}
