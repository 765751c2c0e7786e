/*
 * Loads the list of markets from the server into an observable collection that a view can bind to.
 * The constructor creates the empty collection and starts LoadMarkets without awaiting it, so
 * bindings see a collection at once and items are appended as they arrive. LoadMarkets first
 * copies a stored identifier into a global, then checks connectivity, then calls the market
 * service with the global base URL plus an endpoint name. Each returned market is copied into a
 * new instance whose active flag is cleared. A failed connection check or a null response shows an
 * alert and adds nothing.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using Prilarex.GlobalClasses;
using static Prilarex.Models.MercadosClass;
using Prilarex.Services.Market;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class MarketChoiceViewModel : ViewModelBase
    {

        /// <summary>
        /// Market service that performs the server request in LoadMarkets.
        /// </summary>
        readonly IMarket _market;

        /// <summary>
        /// Raised only by the Markets setter, which names the property as a literal string.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        ObservableCollection<Mercado> _markets;

        public ObservableCollection<Mercado> Markets
        {
            get => _markets;
            set
            {
                // Comparison is by reference, so assigning the same collection raises nothing, and
                // items added to the collection never pass through this setter.
                if (_markets != value)
                {
                    _markets = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Markets"));
                }
            }
        }

        public string _name;
        public string _active;

        readonly IConnectionService _connectionService;

        public MarketChoiceViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IMarket market) : base(connectionService, navigationService, dialogService)
        {
            _connectionService = connectionService;

            _market = market;

            // Created before loading starts so that LoadMarkets has a collection to add to.
            Markets = new ObservableCollection<Mercado>();

            // The constructor returns before the load finishes, so Markets may still be empty
            // right after construction.
            LoadMarkets();
        }

        async void LoadMarkets()
        {
            // When the stored value exists it replaces the global identifier sent with the
            // request; otherwise the global keeps whatever it held before.
            if (Application.Current.Properties.ContainsKey("idcript"))
            {
                GlobalVariablesClass.id_criptGlobal = Application.Current.Properties["idcript"] as string;
            }

            var connection = await _connectionService.CheckConnection();

            // Without a connection the method stops after the alert and Markets stays empty.
            if (!connection.IsSuccess)
            {
                await Application.Current.MainPage.DisplayAlert("Conexão de Rede", connection.Message, "OK");
                return;
            }

            var responseMk = await _market.GetMarkets(GlobalVariablesClass.urlPrilarex + "retorna_mercados", GlobalVariablesClass.id_criptGlobal, string.Empty, string.Empty);

            if (responseMk != null)
            {
                foreach (Mercado mc in responseMk.MarketCollection)
                {
                    // Every market is rebuilt field by field with Ativo forced to false, so all
                    // entries start inactive whatever the server sent.
                    Markets.Add(new Mercado
                    {
                        Nome = mc.Nome,
                        Ativo = false,
                        Endereco = mc.Endereco,
                        Site = mc.Site,
                        Email = mc.Email,
                        Telefone = mc.Telefone,
                        Foto = mc.Foto,
                        Id = mc.Id,
                        Segunda = mc.Segunda,
                        Terca = mc.Terca,
                        Quarta = mc.Quarta,
                        Quinta = mc.Quinta,
                        Sexta = mc.Sexta,
                        Sabado = mc.Sabado,
                        Domingo = mc.Domingo,
                        Feriados = mc.Feriados
                    });
                }
            }
            else
            {
                // Reached only when the service returns null.
                await Application.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK");
            }
        }
    }
}
