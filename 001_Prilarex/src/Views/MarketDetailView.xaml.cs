using Prilarex.Models;
using static Prilarex.Models.MercadosClass;
using Prilarex.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Prilarex.Views
{
    public partial class MarketDetailView : ContentPage
    {
        //Classes
        Pin pinPrilarex;


        public MarketDetailView()
        {
            InitializeComponent();
        }

        /*Message Center */
        //Marca no mapa o mercado recebido
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only messages sent while the page is showing are received; one sent before
            // OnAppearing runs never places a pin.
            MessagingCenter.Subscribe<Mercado>(this, "PinMapMarket", (tappedMercado) =>
            {
                pinPrilarex = new Pin
                {
                    Icon = BitmapDescriptorFactory.DefaultMarker(Color.Goldenrod),
                    Type = PinType.Place,
                    Label = tappedMercado.Nome,
                    Address = tappedMercado.Endereco,
                    Position = new Position(tappedMercado.Latitude, tappedMercado.Longitude),
                    Rotation = 33.3f,
                    Tag = "id_mercado",
                };

                // Every message adds one pin and none are removed here.
                map.Pins.Add(pinPrilarex);

                //Centraliza o Mapa no ponto
                map.MoveToRegion(MapSpan.FromCenterAndRadius(pinPrilarex.Position, Distance.FromMeters(200)), true);

            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the OnAppearing subscription, so each reappearance does not add another
            // handler that would drop duplicate pins.
            MessagingCenter.Unsubscribe<Mercado>(this, "PinMapMarket");
        }
    }
}
