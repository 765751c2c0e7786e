// Stand-in for Xamarin.Forms.GoogleMaps' Map: a view holding pins and the camera it opens on.
using System.Collections.ObjectModel;

namespace Xamarin.Forms.GoogleMaps
{
    public class Map : View
    {
        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public CameraUpdate InitialCameraUpdate { get; set; }

        // The device prints the pins, not the region the camera shows.
        public void MoveToRegion(MapSpan mapSpan, bool animate = true) { }
    }
}
