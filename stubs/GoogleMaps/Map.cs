// Stand-in for Xamarin.Forms.GoogleMaps' Map: a view holding pins, the camera it opens on and the region it shows.
using System.Collections.ObjectModel;

namespace Xamarin.Forms.GoogleMaps
{
    public class Map : View
    {
        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public CameraUpdate InitialCameraUpdate { get; set; }

        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan, bool animate = true)
        {
            VisibleRegion = mapSpan;
        }
    }
}
