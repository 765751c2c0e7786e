// Stand-in for Xamarin.Forms.GoogleMaps' Pin: a marker with its label, address, place, icon and rotation.
namespace Xamarin.Forms.GoogleMaps
{
    public enum PinType
    {
        Place
    }

    public class Pin
    {
        public string Label { get; set; }
        public string Address { get; set; }
        public Position Position { get; set; }
        public PinType Type { get; set; }
        public BitmapDescriptor Icon { get; set; }
        public float Rotation { get; set; }
        public object Tag { get; set; }
    }
}
