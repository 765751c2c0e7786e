/*
 * Loads a list of markets from the server and shows them as pins on a Google map. It can also show
 * a pin for the user's own position. The constructor shows loading indicators and then calls
 * VerificarLocation. If geolocation is off, VerificarLocation goes through Result and Ativar
 * before LoadPins; otherwise it calls LoadPins directly. LoadPins fetches the markets, with the
 * last known coordinates when it can get them or with empty strings otherwise. It keeps the result
 * in the marketList and savedPosition fields, builds the pins, moves the map and hides the
 * indicators. On two of its paths it also caches the list under "MarketAllPins" for ten minutes.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Interfaces;
using Prilarex.Models;
using static Prilarex.Models.MercadosClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Market;
using Plugin.Geolocator;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Prilarex.Views
{
    public partial class MarketsView : ContentPage
    {
        /// <summary>
        /// Stays null until a fetch in LoadPins returns a response, so a failed fetch skips all pin
        /// drawing.
        /// </summary>
        public List<Mercado> marketList;
        List<string> lstImage = new List<string>();
        public string id_cript;
        /// <summary>
        /// Holds the last market pin created; the map is centred on it when no user position is
        /// known.
        /// </summary>
        Pin pinPrilarex;
        BaseService baseService;
        public Response response;
        /// <summary>
        /// Created only when savedPosition is set, and always added before any market pin.
        /// </summary>
        Pin pinMyLocation;
        /// <summary>
        /// Set to the device location only when markets were fetched with coordinates; null on
        /// every other path, which hides the user pin.
        /// </summary>
        Plugin.Geolocator.Abstractions.Position savedPosition;
        public string distancia;
        private readonly IMarket _market;

        public MarketsView()
        {
            InitializeComponent();
            // Fixed starting view at zoom 12, kept until LoadPins moves the region; with an empty
            // market list it is never moved.
            map.InitialCameraUpdate = CameraUpdateFactory.NewPositionZoom(new Position(-15.7942287, -47.8821658), 12);
            // The indicators stay visible until LoadPins finishes; each of its paths, including
            // the catch block, hides them.
            actInd.IsVisible = true;
            actInd.IsRunning = true;
            carregando.IsVisible = true;

            int ncontador = GlobalVariablesClass.count_noti;
            id_cript = GlobalVariablesClass.id_criptGlobal;
            baseService = new BaseService();
            _market = new MarketService();
            // Each selection is cleared at once, so tapping a row leaves nothing highlighted.
            lstViewDetalhes.ItemSelected += (sender, e) =>
                {
                    ((ListView)sender).SelectedItem = null;
                };
            // LoadPins is async void, so the constructor returns before any market is loaded.
            VerificarLocation();
        }

        public void VerificarLocation()
        {
            // When geolocation is off, the user is asked to turn it on, and markets are loaded
            // whatever the answer.
            if (!CrossGeolocator.Current.IsGeolocationEnabled)
            {
                Result("permitir");
            }
            else
            {
                LoadPins();
            }
        }
        /// <summary>
        /// Only "permitir" (after asking Ativar) and "negar" lead to LoadPins; any other message
        /// loads nothing and leaves the indicator running. LoadPins runs whatever Ativar returns:
        /// with geolocation still off it loads the markets without coordinates.
        /// </summary>
        private void Result(string message)
        {
            if (message == "permitir")
            {
                Ativar();
                LoadPins();
            }
            if (message == "negar")
            {
                LoadPins();
            }
        }
        public bool Ativar()
        {
            // The platform project supplies the IRequestConfig implementation; its boolean result
            // is not used by Result.
            var config = DependencyService.Get<IRequestConfig>();
            return config.HabilitarLocationMercado();
        }

        /// <summary>
        /// Cannot be awaited, and any exception thrown inside is handled by its own catch block.
        /// The same pin-drawing steps are repeated in both geolocation branches.
        /// </summary>
        async void LoadPins()
        {
            try
            {
                // Checked again here, because Ativar may have left geolocation off, which leads to
                // the branch at the bottom.
                if (CrossGeolocator.Current.IsGeolocationEnabled)
                {
                    bool ret = await Utils.CheckPermissions(Plugin.Permissions.Abstractions.Permission.Location);
                    if (ret)
                    {
                        // Returns a cached fix without waiting for a new one, and can be null when
                        // the device has none yet.
                        var currentLocation = await CrossGeolocator.Current.GetLastKnownLocationAsync();
                        if (currentLocation == null)
                        {
                            // Empty strings take the place of latitude and longitude, so the
                            // server receives no position.
                            response = await _market.GetMarkets(GlobalVariablesClass.urlPrilarex + "retorna_mercados", GlobalVariablesClass.id_criptGlobal, string.Empty, string.Empty);
                            if (response != null)
                            {
                                savedPosition = null;
                                marketList = response.MarketCollection;
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                            }
                        }
                        else
                        {
                            // Coordinates are formatted with the current culture, so the decimal
                            // separator follows the device settings (for example, -15,79 under a
                            // pt-BR culture).
                            response = await _market.GetMarkets(GlobalVariablesClass.urlPrilarex + "retorna_mercados", GlobalVariablesClass.id_criptGlobal, currentLocation.Latitude.ToString(), currentLocation.Longitude.ToString());
                            if (response != null)
                            {
                                // Kept only after a successful fetch, so a user pin is never drawn
                                // for a position the server did not receive.
                                savedPosition = currentLocation;
                                marketList = response.MarketCollection;
                                // Cached for ten minutes from now; the list fetched without
                                // coordinates is not cached on the permission paths.
                                await baseService.InsertObject("MarketAllPins", marketList, DateTimeOffset.Now.AddMinutes(10));
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                            }
                        }
                    }
                    else
                    {
                        // Without the permission the markets load without coordinates, as with
                        // no known location.
                        response = await _market.GetMarkets(GlobalVariablesClass.urlPrilarex + "retorna_mercados", GlobalVariablesClass.id_criptGlobal, string.Empty, string.Empty);
                        if (response != null)
                        {
                            savedPosition = null;
                            marketList = response.MarketCollection;
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                        }
                    }
                    // Null here means no response came back; the count label and the map are left
                    // as they were.
                    if (marketList != null)
                    {
                        countMercados.Text = marketList.Count.ToString();
                        // The user pin goes on the map first, so centring in the loop below can
                        // rely on pinMyLocation.
                        if (savedPosition != null)
                        {
                            pinMyLocation = new Pin
                            {
                                Icon = BitmapDescriptorFactory.DefaultMarker(Color.Orange),
                                Type = PinType.Place,
                                Label = @"Você está aqui",
                                Address = string.Empty,
                                Position = new Position(savedPosition.Latitude, savedPosition.Longitude),
                                Rotation = 33.3f,
                                Tag = @"id_mercado"
                            };
                            map.Pins.Add(pinMyLocation);
                        }
                        // The map is moved on every pass. With a user position it recentres on the
                        // user each time, at a 500 m radius. Without one it follows each market in
                        // turn, so markets A, B, C end with the view on C. An empty list adds no
                        // pin and leaves the count at "0".
                        foreach (Mercado model in marketList)
                        {
                            pinPrilarex = new Pin
                            {
                                Icon = BitmapDescriptorFactory.DefaultMarker(Color.LightBlue),
                                Type = PinType.Place,
                                Label = model.Nome,
                                Address = model.Endereco,
                                Position = new Position(model.Latitude, model.Longitude),
                                Rotation = 33.3f,
                                Tag = @"id_mercado"
                            };
                            map.Pins.Add(pinPrilarex);
                            if (savedPosition != null)
                            {
                                map.MoveToRegion(MapSpan.FromCenterAndRadius(pinMyLocation.Position, Distance.FromMeters(500)), true);
                            }
                            else
                            {
                                map.MoveToRegion(MapSpan.FromCenterAndRadius(pinPrilarex.Position, Distance.FromMeters(500)), true);
                            }
                        }

                    }
                    // Reached whether or not markets were loaded, so a failed fetch also stops the
                    // loading animation.
                    actInd.IsVisible = false;
                    actInd.IsRunning = false;
                    actInd.IsEnabled = false;
                    carregando.IsVisible = false;
                }
                else
                {
                    // Geolocation is off, so no permission check is made and no coordinates are
                    // sent.
                    response = await _market.GetMarkets(GlobalVariablesClass.urlPrilarex + "retorna_mercados", GlobalVariablesClass.id_criptGlobal, string.Empty, string.Empty);
                    if (response != null)
                    {
                        savedPosition = null;
                        marketList = response.MarketCollection;
                        // Unlike the permission branches above, this path without coordinates does
                        // cache the list.
                        await baseService.InsertObject("MarketAllPins", marketList, DateTimeOffset.Now.AddMinutes(10));
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                    }
                    // This is the same drawing logic as the enabled branch; here savedPosition is
                    // always null, so only market pins appear.
                    if (marketList != null)
                    {
                        countMercados.Text = marketList.Count.ToString();
                        // Always false on this path, because savedPosition was set to null just
                        // above or was never assigned.
                        if (savedPosition != null)
                        {
                            pinMyLocation = new Pin
                            {
                                Icon = BitmapDescriptorFactory.DefaultMarker(Color.Orange),
                                Type = PinType.Place,
                                Label = @"Você está aqui",
                                Address = string.Empty,
                                Position = new Position(savedPosition.Latitude, savedPosition.Longitude),
                                Rotation = 33.3f,
                                Tag = @"id_mercado"
                            };
                            map.Pins.Add(pinMyLocation);
                        }
                        foreach (Mercado model in marketList)
                        {
                            pinPrilarex = new Pin
                            {
                                Icon = BitmapDescriptorFactory.DefaultMarker(Color.LightBlue),
                                Type = PinType.Place,
                                Label = model.Nome,
                                Address = model.Endereco,
                                Position = new Position(model.Latitude, model.Longitude),
                                Rotation = 33.3f,
                                Tag = @"id_mercado"
                            };
                            map.Pins.Add(pinPrilarex);
                            if (savedPosition != null)
                            {
                                map.MoveToRegion(MapSpan.FromCenterAndRadius(pinMyLocation.Position, Distance.FromMeters(500)), true);
                            }
                            else
                            {
                                // With no user pin, the view ends at 500 m around the last market
                                // in the list.
                                map.MoveToRegion(MapSpan.FromCenterAndRadius(pinPrilarex.Position, Distance.FromMeters(500)), true);
                            }
                        }

                    }
                    // Hides the loading indicators once markets have been drawn or the fetch has
                    // failed.
                    actInd.IsVisible = false;
                    actInd.IsRunning = false;
                    actInd.IsEnabled = false;
                    carregando.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends loading: the indicator is hidden and the error alert shown.
                var m = ex.Message;
                // Errors from the location calls, the fetch, the cache insert or pin creation all
                // end here and show the same alert as a failed fetch.
                actInd.IsVisible = false;
                actInd.IsRunning = false;
                actInd.IsEnabled = false;
                carregando.IsVisible = false;
                // Pins already added before the exception remain on the map.
                await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
            }
        }
    }
}
