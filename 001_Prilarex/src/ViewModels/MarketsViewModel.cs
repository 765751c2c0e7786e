/*
 * Backs a market list screen: on construction it fills the bound Markets collection from a local
 * cache or, on a cache miss, from the server, and a command opens one market's detail page.
 * LoadMarkets first checks connectivity; offline with cached data it shows the cache and stops,
 * otherwise it goes on to the location step. Each later path reads the "MarketAllCache" entry
 * first and calls IMarket.GetMarkets only when that entry is absent, sending device coordinates
 * when a position was obtained and empty strings otherwise. The chosen list lands in marketList
 * and is then copied into Markets, or an alert is shown when nothing was found.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Xml.Serialization;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.MercadosClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Market;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using GalaSoft.MvvmLight.Command;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;
using static Prilarex.GlobalClasses.GlobalVariablesClass;

namespace Prilarex.ViewModels
{
    public class MarketsViewModel: ViewModelBase
    {
        /// <summary>
        /// Cache store; every cache read and write in LoadMarkets goes through it under the single
        /// key "MarketAllCache".
        /// </summary>
        BaseService baseService;
        private Pin pinPrilarex;
        private Pin pinMyLocation;
        /// <summary>
        /// Raw list chosen by LoadMarkets from the cache or the server; it stays null when no
        /// source yielded data, which leads to the final alert.
        /// </summary>
        public List<Mercado> marketList;

        /// <summary>
        /// Set to the device position after a successful fetch with coordinates, and to null after
        /// fetches without them or when the position came back null.
        /// </summary>
        Plugin.Geolocator.Abstractions.Position savedPosition;

        private ObservableCollection<Mercado> _markets;

        public ObservableCollection<Mercado> Markets
        {

            get { return _markets; }
            // Raises PropertyChanged only when a different collection instance is assigned; items
            // added to the existing collection are reported by its own change events.
            set
            {
                if (_markets != value)
                {

                    _markets = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Markets)));
                }
            }
        }

        public String _name;
        public String _active;

        /// <summary>
        /// Last server response, overwritten by each GetMarkets call in LoadMarkets.
        /// </summary>
        public Response response;
        private readonly IMarket _market;

        /// <summary>
        /// Builds a new RelayCommand on each read; the bound item is passed as the Mercado argument
        /// to GoDetailMarket.
        /// </summary>
        public ICommand SuperMarketDetailCommand
        {
            get { return new RelayCommand<Mercado>(GoDetailMarket); }
        }

        public MarketsViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            IMarket marketService
            ) : base(connectionService, navigationService, dialogService)

        {
            _market = marketService;
            baseService = new BaseService();
            // Markets must exist before LoadMarkets runs, since the loader adds into it;
            // LoadMarkets is async void, so the constructor returns at its first await and the
            // list fills later.
            Markets = new ObservableCollection<Mercado>();
            LoadMarkets();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private async void LoadMarkets()
        {
            // Refreshes the shared id_criptGlobal from app properties before any server call uses
            // it; when the key is absent the global keeps whatever value it already had.
            if (Application.Current.Properties.ContainsKey("idcript"))
            {
                id_criptGlobal = Application.Current.Properties["idcript"] as string;
            }

            var conn = await _connectionService.CheckConnection();
            if (!conn.IsSuccess)
            {
                // Offline with cached data, the cache is shown and the method returns; with no
                // cache only a toast appears and execution continues into the location step, where
                // the cache is checked again and the server may still be called.
                var dados = await baseService.GetFromCache<List<Mercado>>("MarketAllCache");
                if (dados != null)
                {
                    if (dados != null)
                    {
                        foreach (var item in dados)
                        {
                            // Each entry is copied field by field into a new Mercado, so Markets
                            // does not share instances with the cached list.
                            Markets.Add(new Mercado()
                            {
                                Site = item.Site,
                                Email = item.Email,
                                Endereco = item.Endereco,
                                Telefone = item.Telefone,
                                Foto = item.Foto,
                                Nome = item.Nome,
                                Id = item.Id,
                                Segunda = item.Segunda,
                                Terca = item.Terca,
                                Quarta = item.Quarta,
                                Quinta = item.Quinta,
                                Sexta = item.Sexta,
                                Sabado = item.Sabado,
                                Domingo = item.Domingo,
                                Feriados = item.Feriados,
                                Latitude = item.Latitude,
                                Longitude = item.Longitude,
                                Distancia = item.Distancia,
                                Ativo = item.Ativo,
                                Cidade = item.Cidade
                            });
                        }
                    }

                     UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                     return;
                }
                else
                {
                     UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }

            }
            if (CrossGeolocator.Current.IsGeolocationEnabled)
            {
                var locator = CrossGeolocator.Current;

                try
                {
                    // Any exception from here to the end of the try block, including from the
                    // location request, goes to the catch block below.
                    var myPosition = await locator.GetPositionAsync();

                    // A null position falls back to the cache or to a fetch with empty
                    // coordinates; in this branch the fetched list is not written back to the
                    // cache.
                    if (myPosition == null)
                    {
                        var dados = await baseService.GetFromCache<List<Mercado>>("MarketAllCache");

                        if (dados != null)
                        {
                            marketList = dados;
                            savedPosition = null;
                        }
                        else
                        {
                            response = await _market.GetMarkets(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_mercados", id_criptGlobal, string.Empty, string.Empty);
                            savedPosition = null;

                            marketList = response.MarketCollection;
                        }
                    }
                    else
                    {

                        var dados = await baseService.GetFromCache<List<Mercado>>("MarketAllCache");
                        if (dados != null)
                        {
                            marketList = dados;
                        }
                        else
                        {
                            // Coordinates are sent as the ToString text of latitude and longitude;
                            // a non-null response is cached for 24 hours, so later loads in that
                            // window read the cache instead of the server.
                            response = await _market.GetMarkets(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_mercados", id_criptGlobal, myPosition.Latitude.ToString(), myPosition.Longitude.ToString());
                            if (response != null)
                            {
                                savedPosition = myPosition;
                                marketList = response.MarketCollection;
                                await baseService.InsertObject<List<Mercado>>("MarketAllCache", marketList, DateTimeOffset.Now.AddHours(24));
                            }
                        }
                    }
                }
                catch (Exception erro)
                {
                    var er = erro.Message;

                    // On any failure the cache is tried first, then a fetch without coordinates
                    // whose result is cached for only 2 seconds, so the next load goes back to the
                    // server almost at once.
                    var dados = await baseService.GetFromCache<List<Mercado>>("MarketAllCache");
                    if (dados != null)
                    {
                        marketList = dados;
                    }
                    else
                    {
                        response = await _market.GetMarkets(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_mercados", id_criptGlobal, string.Empty, string.Empty);
                        if (response != null)
                        {
                            savedPosition = null;
                            marketList = response.MarketCollection;
                            await baseService.InsertObject<List<Mercado>>("MarketAllCache", marketList, DateTimeOffset.Now.AddSeconds(2));

                        }
                    }
                }
            }
            else
            {
                // Geolocation disabled: same cache-then-server order with empty coordinates and
                // the same 2-second cache lifetime.
                var dados = await baseService.GetFromCache<List<Mercado>>("MarketAllCache");
                if (dados != null)
                {
                    marketList = dados;
                }
                else
                {
                    response = await _market.GetMarkets(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_mercados", id_criptGlobal, String.Empty, String.Empty);
                    if (response != null)
                    {
                        savedPosition = null;
                        marketList = response.MarketCollection;
                        await baseService.InsertObject<List<Mercado>>("MarketAllCache", marketList, DateTimeOffset.Now.AddSeconds(2));

                    }
                }
            }

            // Copies the chosen list into the bound collection; if no branch produced a list, for
            // example a cache miss followed by a null server response, an error alert is shown
            // instead.
            if (marketList != null)
            {
                foreach (var item in marketList)
                {
                    Markets.Add(new Mercado()
                    {
                        Site = item.Site,
                        Email = item.Email,
                        Endereco = item.Endereco,
                        Telefone = item.Telefone,
                        Foto = item.Foto,
                        Nome = item.Nome,
                        Id = item.Id,
                        Segunda = item.Segunda,
                        Terca = item.Terca,
                        Quarta = item.Quarta,
                        Quinta = item.Quinta,
                        Sexta = item.Sexta,
                        Sabado = item.Sabado,
                        Domingo = item.Domingo,
                        Feriados = item.Feriados,
                        Latitude = item.Latitude,
                        Longitude = item.Longitude,
                        Distancia = item.Distancia,
                        Ativo = item.Ativo,
                        Cidade = item.Cidade
                    });
                }
            }
            else
            {
                await App.Current.MainPage.DisplayAlert("Erro", "Nenhum dado encontrado, por favor tente mais tarde", "OK");
            }
        }
        /// <summary>
        /// The tapped Mercado is handed to the navigation service as the parameter for
        /// MarketDetailViewModel.
        /// </summary>
        private async void GoDetailMarket(Mercado data)
        {
            await _navigationService.NavigateToAsync<MarketDetailViewModel>(data);
        }
    }
}
