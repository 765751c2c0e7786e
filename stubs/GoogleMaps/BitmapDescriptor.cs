// Stand-in for Xamarin.Forms.GoogleMaps' BitmapDescriptor and its factory: a pin icon, here the default marker in a colour.
namespace Xamarin.Forms.GoogleMaps
{
    public class BitmapDescriptor
    {
        internal BitmapDescriptor(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(Color color) => new BitmapDescriptor(color);
    }
}
