/*
 * Loads the user's loyalty summary and purchase list into bindable properties for a page, either
 * from the server or, when there is no connection, from a local cache. LoadFidelity runs once from
 * the constructor and again through RefreshCommand. It checks connectivity first, then takes one
 * of two branches that fill the same header and list properties in the same way. The online branch
 * stores the user records and purchases under the keys "FidelidadeAll" and "ComprasAll" with a
 * ten-minute expiry, and the offline branch reads those same keys back.
 */
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Fidelidade;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Linq;
using System.Windows.Input;
using Akavache;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using Xamarin.Forms;
using Prilarex.Contracts.Services.Data;
using Microsoft.AppCenter.Analytics;

namespace Prilarex.ViewModels
{
    public class FidelityViewModel : ViewModelBase
    {
        private readonly IFidelidade _fidelidade;
        private readonly IBaseService _baseServiceCache;
        private readonly IConnectionService _connection;

        /// <summary>
        /// Backing fields for the bindable properties below; assign through the properties so that
        /// each change passes through SetValue.
        /// </summary>
        public ObservableCollection<PontuacaoClasses> fidelidadeLista;
        public bool isrefreshing;
        public string nomeUser;
        public string _photo;
        public string economia;
        public bool isvisible;
        public string listavazia;
        public string foto1Default;
        public string foto2Default;
        public string economiaHeader;
        public bool visibilidadeEconomia;
        public string _pontuacaoHeader;

        public ObservableCollection<PontuacaoClasses> FidelidadeLista
        {
            get { return fidelidadeLista; }
            set { SetValue(ref fidelidadeLista, value); }
        }
        public bool IsRefreshing
        {
            get { return isrefreshing; }
            set { SetValue(ref isrefreshing, value); }
        }
        public string PontuacaoHeader
        {
            get { return _pontuacaoHeader; }
            set { SetValue(ref _pontuacaoHeader, value); }
        }
        public bool IsVisible
        {
            get { return isvisible; }
            set { SetValue(ref isvisible, value); }
        }
        public string ListaVazia
        {
            get { return listavazia; }
            set { SetValue(ref listavazia, value); }
        }
        public string NomeUser
        {
            get { return nomeUser; }
            set { SetValue(ref nomeUser, value); }
        }
        public string EconomiaHeader
        {
            get { return economiaHeader; }
            set { SetValue(ref economiaHeader, value); }
        }
        public string Economia
        {
            get { return economia; }
            set { SetValue(ref economia, value); }
        }
        public bool VisibilidadeEconomia
        {
            get { return visibilidadeEconomia; }
            set { SetValue(ref visibilidadeEconomia, value); }
        }
        public string Photo
        {
            get { return _photo; }
            set { SetValue(ref _photo, value); }
        }
        /// <summary>
        /// A new RelayCommand is built on every read of this property, and each one runs the same
        /// LoadFidelity.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(LoadFidelity);
        IBlobCache _cache = BlobCache.LocalMachine;
        /// <summary>
        /// This single instance both writes the cache entries in the online branch and reads them
        /// in the offline branch.
        /// </summary>
        BaseService baseService = new BaseService();
        public FidelityViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IFidelidade fidelidadeService) : base(connectionService, navigationService, dialogService)
        {
            _fidelidade = fidelidadeService;

            // LoadFidelity is async void, so the constructor returns before loading finishes and
            // cannot await or catch anything it throws.
            LoadFidelity();
        }

        #region Methods
        /// <summary>
        /// IsRefreshing is set true on entry and false at the end, after whichever branch ran.
        /// </summary>
        async void LoadFidelity()
        {
            IsRefreshing = true;
            // The result of this check alone picks the branch: the cache when it fails, the server
            // when it succeeds.
            var connection = await _connectionService.CheckConnection();
            if (!connection.IsSuccess)
            {
                // Either cached list may come back null, for example when no online load has
                // stored it yet or its entry has expired.
                var userDadosCache = await baseService.GetFromCache<List<UserClass>>("FidelidadeAll");
                var todasComprasCache = await baseService.GetFromCache<List<PontuacaoClasses>>("ComprasAll");
                // Without cached user data nothing on the page changes, not even the purchase
                // list; only the toast below appears.
                if (userDadosCache != null)
                {
                    // Each record overwrites the same header properties, so with several records
                    // the values of the last one remain.
                    foreach (var item in userDadosCache)
                    {
                        if (string.IsNullOrWhiteSpace(item.Nome))
                        {
                            NomeUser = string.Empty;
                        }
                        else
                        {
                            char[] delimiterChars = { ',', '.', '!', '?', ';', ':', ' ' };
                            // Only the first word of the name is greeted, so "Maria da Silva"
                            // gives "Olá, Maria" and " ,João" gives "Olá, João".
                            string[] words = item.Nome.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                            NomeUser = "Olá, " + words[0];
                        }

                        EconomiaHeader = item.Economia;
                        PontuacaoHeader = item.Pontuacao;

                        if (!string.IsNullOrEmpty(item.Foto))
                        {
                            Photo = item.Foto;
                        }
                        else
                        {
                            Photo = "userprofile.png";
                        }

                        // An exact string comparison: "0" hides the savings line, while "12,50"
                        // shows "Você já economizou R$ 12,50".
                        if (item.Economia == "0")
                        {
                            VisibilidadeEconomia = false;
                            Economia = string.Empty;
                        }
                        else
                        {
                            VisibilidadeEconomia = true;
                            Economia = "Você já economizou R$ " + item.Economia;
                        }
                    }
                    if (todasComprasCache != null)
                    {
                        IsVisible = false;
                        // The rows are copies of the cached items, and each row's
                        // VisibilidadeEconomia is the value left by the user loop above.
                        FidelidadeLista = new ObservableCollection<PontuacaoClasses>();
                        foreach (var item in todasComprasCache)
                        {
                            FidelidadeLista.Add(new PontuacaoClasses
                            {
                                Nome = item.Nome,
                                Data = item.Data,
                                Pontuacao = item.Pontuacao,
                                Economia = item.Economia,
                                Valor = item.Valor,
                                VisibilidadeEconomia = VisibilidadeEconomia
                            });
                        }
                    }
                    else
                    {
                        // A later load that finds purchases hides the empty message again.
                        IsVisible = true;
                        ListaVazia = "Para pontuar efetue compras no supermercado e informe seu CPF";
                    }
                }
                // The toast appears in every offline case, whether or not cached data was found.
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                // The request goes to the global base URL plus "minhas_compras", passing the
                // global id value.
                var response = await _fidelidade.GetAllAsync(GlobalVariablesClass.urlPrilarex + "minhas_compras", GlobalVariablesClass.id_criptGlobal);
                if (response != null)
                {
                    // The list is replaced before the user data is checked, so rows from an
                    // earlier load are cleared even when no purchases arrive.
                    FidelidadeLista = new ObservableCollection<PontuacaoClasses>();
                    List<UserClass> userDados = response.Usuario;
                    if (userDados != null)
                    {
                        // The records are cached with an expiry ten minutes from now; the insert
                        // is awaited before any header property is updated.
                        await baseService.InsertObject("FidelidadeAll", userDados, DateTimeOffset.Now.AddMinutes(10));
                        foreach (var item in userDados)
                        {
                            if (string.IsNullOrWhiteSpace(item.Nome))
                            {
                                NomeUser = string.Empty;
                            }
                            else
                            {
                                char[] delimiterChars = { ',', '.', '!', '?', ';', ':', ' ' };
                                string[] words = item.Nome.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                                NomeUser = "Olá, " + words[0];
                            }

                            EconomiaHeader = item.Economia;
                            PontuacaoHeader = item.Pontuacao;

                            if (!string.IsNullOrEmpty(item.Foto))
                            {
                                Photo = item.Foto;
                            }
                            else
                            {
                                Photo = "userprofile.png";
                            }

                            if (item.Economia == "0")
                            {
                                VisibilidadeEconomia = false;
                                Economia = string.Empty;
                            }
                            else
                            {
                                VisibilidadeEconomia = true;
                                Economia = "Você já economizou R$ " + item.Economia;
                            }
                        }
                        // The analytics event is sent only when the response carries user data.
                        Analytics.TrackEvent("Fidelidade Visualizada");
                    }
                    List<PontuacaoClasses> todasCompras = response.Compras;
                    if (todasCompras != null)
                    {
                        // Purchases are cached before they are shown, under the key the offline
                        // branch reads.
                        await baseService.InsertObject("ComprasAll", todasCompras, DateTimeOffset.Now.AddMinutes(10));
                        IsVisible = false;
                        foreach (var item in todasCompras)
                        {
                            FidelidadeLista.Add(new PontuacaoClasses
                            {
                                Nome = item.Nome,
                                Data = item.Data,
                                Pontuacao = item.Pontuacao,
                                Economia = item.Economia,
                                Valor = item.Valor,
                                VisibilidadeEconomia = VisibilidadeEconomia
                            });
                        }
                    }
                    else
                    {
                        // The list stays empty here, so the page shows this message instead.
                        IsVisible = true;
                        ListaVazia = "Para pontuar efetue compras no supermercado e informe seu CPF";
                    }
                }
                else
                {
                    // A null response leaves the headers and the list exactly as an earlier load
                    // left them.
                    await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                }
            }
            IsRefreshing = false;
        }

        #endregion
    }
}
