/*
 * Backs a page of offer search results. A search term arrives through InitializeAsync, the page's
 * own bar (Search) or pull-to-refresh, and is always sent through LoadSearchAllOffers. That method
 * checks connectivity, queries the offers service with the stored user key and the term, fills the
 * banner, and rebuilds the bound collection. Each row holds two products, so every row action
 * comes as a "1" and "2" pair that reads the matching half of the tapped row. The last searched
 * term is kept in pesquisado so a refresh can repeat it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using static Prilarex.Models.SearchClass;
using Prilarex.Services.AllOffers;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Delivery;
using Prilarex.Services.LikeService;
using Prilarex.ViewModels.Base;
using Prilarex.ViewModels.Delivery;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Device = Xamarin.Forms.Device;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// Results arrive as ProdutoSearch rows that pair two products side by side, and the commands
    /// below act on one half of a given row.
    /// </summary>
    public class SearchAllOffersViewModel : ViewModelBase
    {
        // Serviço
        Services.BaseChacheService.BaseService baseService;
        /// <summary>
        /// Injected services are kept for the lifetime of the view model and used by the load and
        /// row-action methods below.
        /// </summary>
        private readonly IAllOffers _alloffersService;
        private readonly IShoppingCart _shoppingCartService;
        private readonly ILike _likeService;
        private readonly IConnectionService connection;

        public bool pesquisaSearchOuVoz = false;
        public string tipoStringDado;
        /// <summary>
        /// dePrecoOut1 and dePrecoOut2 are overwritten for each row that has an old price during
        /// loading, so afterwards they hold the value from the last such row.
        /// </summary>
        public string nameOf, codigo, dePrecoOut1, dePrecoOut2;
        /// <summary>
        /// Scratch flags recomputed for every row in LoadSearchAllOffers before being copied into
        /// that row's new ProdutoSearch; after a load they reflect only the last row processed.
        /// </summary>
        public bool visibilidadeLabelDe_preco1, visibilidadeLabelDe_preco2, visibilidadeColuna1, visibilidadeColuna2;
        /// <summary>
        /// Per-row photo values that fall back to "nophotoproduto.png" when the service sends no
        /// photo; like the flags above, they are reused across rows.
        /// </summary>
        public string foto1Default, foto2Default;

        // Banner

        private string banner;
        /// <summary>
        /// bannerid receives the banner's Tipo and bannervalue its Valor; BannerTapped opens
        /// BannerValue as a URI when the banner kind is "link".
        /// </summary>
        private string bannerid;
        private string bannervalue;

        /// <summary>
        /// Starts true in the constructor and turns false whenever a load returns no banner or a
        /// banner without a photo.
        /// </summary>
        private bool isVisivelBanner;

        public bool BannerVisibility
        {
            get => isVisivelBanner;
            set => SetValue(ref isVisivelBanner, value);
        }

        public string Banner
        {
            get => banner;
            set => SetValue(ref banner, value);
        }
        public string BannerId
        {
            get => bannerid;
            set => SetValue(ref bannerid, value);
        }
        public string BannerValue
        {
            get => bannervalue;
            set => SetValue(ref bannervalue, value);
        }

        // ------

        private string semproduto;

        /// <summary>
        /// Text of the not-found message; it is only shown while Visivel is true.
        /// </summary>
        public string SemProduto
        {
            get => semproduto;
            set => SetValue(ref semproduto, value);
        }

        private ObservableCollection<ProdutoSearch> produtosSearch;

        /// <summary>
        /// Replaced by a fresh collection on every load rather than cleared, so bindings see one
        /// property change per search.
        /// </summary>
        public ObservableCollection<ProdutoSearch> ProdutosSearchEnc
        {

            get => produtosSearch;
            set => SetValue(ref produtosSearch, value);
        }

        private bool isRefreshing;

        /// <summary>
        /// Raised at the start of each load and lowered at its end on both the online and offline
        /// paths.
        /// </summary>
        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetValue(ref isRefreshing, value);
        }

        private bool isVisivel;

        /// <summary>
        /// Controls the not-found message; each load resets it to false and sets it true only when
        /// the service reports no products.
        /// </summary>
        public bool Visivel
        {
            get => isVisivel;
            set => SetValue(ref isVisivel, value);
        }

        private string filter;

        /// <summary>
        /// Text of the page's search box, read by Search both for the analytics event and as the
        /// new term.
        /// </summary>
        public string Filter
        {
            get => filter;
            set => SetValue(ref filter, value);
        }

        /// <summary>
        /// Holds the raw rows cast from the service result; the bound collection is built from
        /// copies of these rows, not from the rows themselves.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }

        // Comandos

        public ICommand RefreshCommand => new RelayCommand(LoadProductRefresh);

        /// <summary>
        /// Each getter builds a new RelayCommand on every read. The row commands below take the
        /// tapped ProdutoSearch as parameter, and the "1" or "2" suffix picks which product of the
        /// row is used.
        /// </summary>
        public ICommand SearchCommand => new RelayCommand(Search);

        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearch>(LikeTapped1);

        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearch>(LikeTapped2);

        public ICommand ShareCommand1 => new RelayCommand<ProdutoSearch>(ShareTapped1);

        public ICommand ShareCommand2 => new RelayCommand<ProdutoSearch>(ShareTapped2);

        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearch>(AddShopList1);

        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearch>(AddShopList2);

        public ICommand DiminuiCommand1 => new RelayCommand<ProdutoSearch>(Diminuir1);

        public ICommand AumentarCommand1 => new RelayCommand<ProdutoSearch>(Aumentar1);

        public ICommand DiminuiCommand2 => new RelayCommand<ProdutoSearch>(Diminuir2);

        public ICommand AumentarCommand2 => new RelayCommand<ProdutoSearch>(Aumentar2);

        public ICommand RemoveClub => new RelayCommand(ExitClub);

        /// <summary>
        /// The parameter is the banner kind string, which BannerTapped maps to a destination.
        /// </summary>
        public ICommand BannerCommand => new RelayCommand<string>(BannerTapped);

        /// <summary>
        /// Opens the shopping cart page.
        /// </summary>
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop); 


        /// <summary>
        /// Backing fields for the platform flags; the constructor turns on only the one matching
        /// the running platform.
        /// </summary>
        public bool _searchAndVisibility;
        public bool _searchiOSVisibility;
        public string itemPesquisado;
        /// <summary>
        /// Last term loaded, reused by pull-to-refresh.
        /// </summary>
        public string pesquisado;


        /// <summary>
        /// Share icon names; rows also carry their own ShareGray1/ShareGray2 set to "shareGray.svg"
        /// when built.
        /// </summary>
        string _shareGray1;
        string _shareGray2;


        private string _buttonAddChangeText1;
        private string _buttonAddChangeText2;

        /// <summary>
        /// Set per row during loading to "Comprar" when the product has a link and to "Adicionar na
        /// lista" otherwise; these fields are not copied into the row.
        /// </summary>
        public string textbutton1;
        public string textbutton2;

        /// <summary>
        /// Per-row highlight flags: false when Destaque is exactly "0", true for any other value
        /// including null or empty.
        /// </summary>
        public bool visibilidadeDestaqueFoto1;
        public bool visibilidadeDestaqueFoto2;

        /// <summary>
        /// True only on Android, as set in the constructor.
        /// </summary>
        public bool SearchAndVisibility
        {
            get => _searchAndVisibility;
            set => SetValue(ref _searchAndVisibility, value);
        }

        /// <summary>
        /// True only on iOS; on any other platform both search flags stay false.
        /// </summary>
        public bool SearchiOSVisibility
        {
            get => _searchiOSVisibility;
            set => SetValue(ref _searchiOSVisibility, value);
        }

        bool _visiveldestaquefoto1;
        bool _visiveldestaquefoto2;

     

        public bool VisivelDestaqueFoto1
        {
            get => _visiveldestaquefoto1;
            set => SetValue(ref _visiveldestaquefoto1, value);
        }

        public bool VisivelDestaqueFoto2
        {
            get => _visiveldestaquefoto2;
            set => SetValue(ref _visiveldestaquefoto2, value);
        }
   
        public string ShareGray1
        {
            get => _shareGray1;
            set => SetValue(ref _shareGray1, value);
        }

        public string ShareGray2
        {
            get => _shareGray2;
            set => SetValue(ref _shareGray2, value);
        }


        public string ButtonAddChangeText1
        {
            get => _buttonAddChangeText1;
            set => SetValue(ref _buttonAddChangeText1, value);
        }

        public string ButtonAddChangeText2
        {
            get => _buttonAddChangeText2;
            set => SetValue(ref _buttonAddChangeText2, value);
        }

        /// <summary>
        /// Backing fields for the cart-button flags that the load loop writes per row.
        /// </summary>
        bool _visivelBtnCarrinho1;
        bool _visivelBtnCarrinho2;

        /// <summary>
        /// Written once per row while loading, so each write raises a change notification; the
        /// value is then copied into the row. It is false when the row reports its product is
        /// already in the cart.
        /// </summary>
        public bool VisivelBtnCarrinho1
        {
            get => _visivelBtnCarrinho1;
            set => SetValue(ref _visivelBtnCarrinho1, value);
        }
        public bool VisivelBtnCarrinho2
        {
            get => _visivelBtnCarrinho2;
            set => SetValue(ref _visivelBtnCarrinho2, value);
        }

        /// <summary>
        /// The base class receives the shared connection, navigation and dialog services, while the
        /// offer, like and cart services are kept in fields for later calls.
        /// </summary>
        public SearchAllOffersViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IAllOffers alloffersService, 
            ILike likeService, IShoppingCart shoppingCartService) : base(connectionService, navigationService, dialogService)
        {
            _alloffersService = alloffersService;
            _shoppingCartService = shoppingCartService;
            _likeService = likeService;
            // A local BaseService instance is created here rather than injected.
            baseService = new BaseService();

            // Initial state: no not-found message, empty raw list, and the banner area visible
            // until a load decides otherwise.
            SemProduto = "";
            Visivel = false;
            ProdutosSearchList = new List<ProdutoSearch>();

            BannerVisibility = true;

            // Device.RuntimePlatform is compared against the known platform names; an unmatched
            // platform leaves both flags false.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    SearchiOSVisibility = true;
                    break;
                case Device.Android:
                    SearchAndVisibility = true;
                    break;
            }         
        }

        // Método de inicialização

        public async override Task InitializeAsync(object data)
        {
            // The navigation parameter is turned into the search term with ToString, so a null
            // parameter throws, and a non-string object gives its ToString text.
            string palavra = data.ToString();
            // Stored before loading so that pull-to-refresh repeats this term.
            pesquisado = palavra;

            await LoadSearchAllOffers(palavra);
        }

        // Pull to refresh

        public async void LoadProductRefresh()
        {
            // Reuses the term stored by InitializeAsync or Search rather than Filter, so a refresh
            // repeats the last loaded search even if the search box text has changed since.
            await LoadSearchAllOffers(pesquisado);
        }

        /// <summary>
        /// The page's own bar: the search is tracked, then its term replaces the results and is
        /// what pull-to-refresh repeats.
        /// </summary>
        async void Search()
        {
            // Analytics event properties; the key holds the searched text, which may be null or
            // empty if the box was never filled.
            Dictionary<string, string> trackData = new Dictionary<string, string>
            {
                {"Nome Pesquisa", Filter},
            };

            // Sent before the load, so a search is tracked even when the device turns out to be
            // offline.
            Analytics.TrackEvent("Pesquisado", trackData);
            pesquisado = Filter;
            await LoadSearchAllOffers(Filter);
        }

        async Task LoadSearchAllOffers(string word)
        {
            // Raised before the connectivity check so the refresh indicator covers the whole load,
            // including the network wait.
            IsRefreshing = true;

            // On failure only a toast appears; results, banner and messages from the previous load
            // stay as they were.
            var connection = await ConnectivityHelper.CheckConnection();

            if (!connection.IsSuccess)
            {
                // The toast stays for ten seconds (TimeSpan of hours, minutes, seconds).
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", new TimeSpan(0, 0, 10));
            }
            else
            {

                // Stored user key sent with the request so the service can answer for this user,
                // for example with cart quantities.
                string idCripCad = Settings.IdCripCad;

                // Resposta do WebService

                var resultado = await _alloffersService.GetAllOffers(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_todas_ofertas", idCripCad, word);

                // Both status values are strings, later compared to the literals "true" and "0".
                string mensagem = resultado.Mensagem;
                string Count = resultado.Count;
                // Explicit cast: a null Banner passes through as null, while an object of another
                // type throws InvalidCastException.
                var bannerresultado = (BannerData)resultado.Banner;

                // Retorno Mensagem

                if (bannerresultado != null && !string.IsNullOrEmpty(bannerresultado.Foto))
                {

                    // A banner only counts as present when it has a non-empty photo; a banner with
                    // Tipo and Valor but no Foto is treated as absent.
                    BannerVisibility = true;

                    // Valor becomes BannerValue (the link target for "link" banners) and Tipo
                    // becomes BannerId.
                    string bannerSelecionada = bannerresultado.Valor;
                    string tipoSelecionado = bannerresultado.Tipo;
                    string foto = bannerresultado.Foto;

                    BannerId = tipoSelecionado;
                    BannerValue = bannerSelecionada;
                    Banner = foto;
                }
                else
                {
                    // Clearing all three values keeps a stale banner from an earlier search from
                    // remaining tappable.
                    Banner = string.Empty;
                    BannerId = string.Empty;
                    BannerValue = string.Empty;
                    BannerVisibility = false;
                }

                // A new search starts without the rows and the not-found message of the last one.
                // A new collection is assigned instead of clearing the old one, so bindings get one
                // property change rather than one notification per row.
                ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();
                // Hidden here and shown again only by the two not-found branches below.
                Visivel = false;

                // Exact, case-sensitive comparison: "True" or a null message lands in the
                // not-found branch.
                if (mensagem == "true")
                {


                    // Only the literal "0" means empty; any other value, including null, goes on
                    // to read the result list.
                    if (Count != "0")
                    {

                        if (string.IsNullOrEmpty(""))
                        {
                            // Explicit cast of the result; a list of another element type throws,
                            // and a null result throws when the loop starts.
                            ProdutosSearchList = (List<ProdutoSearch>)resultado.Result;

                            // Each raw row is copied into a new ProdutoSearch so display-only
                            // values (photo fallback, visibility flags, icons) can be set
                            // alongside the server data.
                            foreach (var row in ProdutosSearchList)
                            {

                                // The crossed-out old price is shown only when De_preco1 has text;
                                // an empty string hides it the same as null.
                                if (!string.IsNullOrEmpty(row.De_preco1))
                                {
                                    dePrecoOut1 = row.De_preco1;

                                    visibilidadeLabelDe_preco1 = true;
                                }
                                else
                                {
                                    visibilidadeLabelDe_preco1 = false;
                                }

                                if (!string.IsNullOrEmpty(row.De_preco2))
                                {
                                    dePrecoOut2 = row.De_preco2;

                                    visibilidadeLabelDe_preco2 = true;
                                }
                                else
                                {
                                    visibilidadeLabelDe_preco2 = false;
                                }



                                // A product column is visible only when its current price has
                                // text, so a row with only one product shows a single column.
                                if (!string.IsNullOrEmpty(row.Por_preco1))
                                {
                                    visibilidadeColuna1 = true;
                                }
                                else
                                {
                                    visibilidadeColuna1 = false;
                                }

                                if (!string.IsNullOrEmpty(row.Por_preco2))
                                {
                                    visibilidadeColuna2 = true;
                                }
                                else
                                {
                                    visibilidadeColuna2 = false;
                                }


                                // An empty or missing photo is replaced by the bundled placeholder
                                // image name.
                                if (!string.IsNullOrEmpty(row.Foto1))
                                {
                                    foto1Default = row.Foto1;
                                }
                                else
                                {
                                    foto1Default = "nophotoproduto.png";
                                }

                                if (!string.IsNullOrEmpty(row.Foto2))
                                {
                                    foto2Default = row.Foto2;
                                }
                                else
                                {

                                    foto2Default = "nophotoproduto.png";
                                }

                                // Having a link switches the label from adding to the list to
                                // buying.
                                if (!string.IsNullOrEmpty(row.Link1))
                                {
                                    textbutton1 = "Comprar";
                                }
                                else
                                {
                                    textbutton1 = "Adicionar na lista";
                                }

                                if (!string.IsNullOrEmpty(row.Link2))
                                {
                                    textbutton2 = "Comprar";
                                }
                                else
                                {
                                    textbutton2 = "Adicionar na lista";
                                }


                                #region Check Randoms

                                // Example: Destaque1 "0" gives false, while "1", "2" or null all
                                // give true.
                                if (row.Destaque1 == "0")
                                {
                                    visibilidadeDestaqueFoto1 = false;
                                }
                                else
                                {

                                    visibilidadeDestaqueFoto1 = true;

                                }

                                if (row.Destaque2 == "0")
                                {
                                    visibilidadeDestaqueFoto2 = false;

                                }
                                else
                                {

                                    visibilidadeDestaqueFoto2 = true;

                                }

                                #endregion


                                // Inverted on purpose: Carrinho1 "true" hides the cart button and
                                // shows the quantity controls path, while "false" or null shows
                                // the button.
                                if (row.Carrinho1 == "true")
                                {
                                    VisivelBtnCarrinho1 = false;
                                }
                                else
                                {
                                    VisivelBtnCarrinho1 = true;
                                }

                                if (row.Carrinho2 == "true")
                                {
                                    VisivelBtnCarrinho2 = false;
                                }
                                else
                                {
                                    VisivelBtnCarrinho2 = true;
                                }

                                // Copies the server fields, swaps in the photo fallbacks and
                                // computed flags, and starts every like and share icon in its
                                // default state, regardless of any earlier like.
                                ProdutosSearchEnc.Add(new ProdutoSearch
                                {

                                    // Dados Produto 1

                                    Id1 = row.Id1,
                                    Codigo1 = row.Codigo1,
                                    Nome1 = row.Nome1,
                                    De_preco1 = row.De_preco1,
                                    Por_preco1 = row.Por_preco1,
                                    Observacao1 = row.Observacao1,
                                    Data_Termino1 = row.Data_Termino1,
                                    Destaque1 = row.Destaque1,
                                    Destaque_foto1 = row.Destaque_foto1,
                                    Foto1 = foto1Default,
                                    Link1 = row.Link1,
                                    Compartilhar1 = row.Compartilhar1,

                                    // Dados Produto 2

                                    Id2 = row.Id2,
                                    Codigo2 = row.Codigo2,
                                    Nome2 = row.Nome2,
                                    De_preco2 = row.De_preco2,
                                    Por_preco2 = row.Por_preco2,
                                    Observacao2 = row.Observacao2,
                                    Data_Termino2 = row.Data_Termino2,
                                    Destaque2 = row.Destaque2,
                                    Destaque_foto2 = row.Destaque_foto2,
                                    Foto2 = foto2Default,
                                    Link2 = row.Link2,
                                    Compartilhar2 = row.Compartilhar2,


                                    // Diversos

                                    VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                    VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,
                                    Coluna1Visivel = visibilidadeColuna1,
                                    Coluna2Visivel = visibilidadeColuna2,

                                    ImageLike = "heartunliked.svg",
                                    ColorBackButton = "#88c06b",
                                    LikeOne = "heartunliked.svg",
                                    LikeSecond = "heartunliked.svg",
                                    ShareGray1 = "shareGray.svg",
                                    ShareGray2 = "shareGray.svg",

                                    Quantidade_Carrinho1 = row.Quantidade_Carrinho1,
                                    Quantidade_Carrinho2 = row.Quantidade_Carrinho2,
                                    Carrinho1 = row.Carrinho1,
                                    Carrinho2 = row.Carrinho2,

                                    VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                    VisivelBtnCarrinho2 = VisivelBtnCarrinho2
                                });
                            }

                        }

                    }
                    else
                    {
                        // Same message whether the service replied with a count of "0" or with a
                        // status other than "true".
                        SemProduto = "Produto(s) não localizados tente novamente!";
                        Visivel = true;
                    }
                }
                else
                {
                    SemProduto = "Produto(s) não localizados tente novamente!";
                    Visivel = true;
                }
            }

            // Reached on both the offline and the online paths, so the indicator is lowered after
            // any completed load.
            IsRefreshing = false;
        }
        /// <summary>
        /// Maps the banner kind to a destination. Singular and plural forms reach the same page,
        /// while "radar" and unknown kinds do nothing. For "link", BannerValue must be an absolute
        /// URI, because the Uri constructor throws on empty or relative text.
        /// </summary>
        void BannerTapped(string bannerTipo)
        {
            switch (bannerTipo)
            {
                case "link":
                    Xamarin.Forms.Device.OpenUri(new Uri(BannerValue));
                    break;
                case "encarte":
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "encartes":
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "clube":
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "clubes":
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "notificacao":
                    _navigationService.NavigateToAsync<NotificationViewModel>();
                    break;
                case "radar":
                    break;
                case "fidelidade":
                    _navigationService.NavigateToAsync<FidelityViewModel>();
                    break;
                case "lista_de_compras":
                    _navigationService.NavigateToAsync<ShopListViewModel>();
                    break;
            }
        }

        async void ExitClub()
        {
        }

        /// <summary>
        /// Sends the first product's id to the like endpoint with the fixed kind "produto_encarte";
        /// the result is ignored and the row's icon is not changed here.
        /// </summary>
        async void LikeTapped1(ProdutoSearch dados)
        {
            string idProduto = dados.Id1;

            string idCripCad = Settings.IdCripCad;

            await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", idCripCad, idProduto, "produto_encarte");
        }

        /// <summary>
        /// Opens the system share sheet with the server-supplied share text of the first product.
        /// </summary>
        async void ShareTapped1(ProdutoSearch data)
        {

            await Share.RequestAsync(new ShareTextRequest
            {
                Text = data.Compartilhar1,
            });
        }


        /// <summary>
        /// Same as LikeTapped1 but for the row's second product.
        /// </summary>
        async void LikeTapped2(ProdutoSearch dados)
        {
            string idProduto = dados.Id2;

            string idCripCad = Settings.IdCripCad;
            await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", idCripCad, idProduto, "produto_encarte");
        }

        /// <summary>
        /// Same as ShareTapped1 but with the second product's share text.
        /// </summary>
        async void ShareTapped2(ProdutoSearch data)
        {

            await Share.RequestAsync(new ShareTextRequest
            {
                Text = data.Compartilhar2,
            });

        }


        /// <summary>
        /// Adds the first product to the shopping list with a fixed quantity of 1, sent as the
        /// string "1". Success shows a toast, while failure is only written to the console.
        /// </summary>
        async void AddShopList1(ProdutoSearch data)
        {
            var codigo = data.Codigo1;
            var nome = data.Nome1;

            double quantidade = 1;

            string idCripCad = Settings.IdCripCad;

            var resultado = await _shoppingCartService.AddListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idCripCad, codigo, nome, quantidade.ToString());


            if (resultado.Message == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + resultado.Message);
            }

        }


        /// <summary>
        /// Mirror of AddShopList1 for the second product of the row.
        /// </summary>
        async void AddShopList2(ProdutoSearch data)
        {
            var codigo = data.Codigo2;
            var nome = data.Nome2;

            double quantidade = 1;

            string idCripCad = Settings.IdCripCad;

            var resultado = await _shoppingCartService.AddListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idCripCad, codigo, nome, quantidade.ToString());


            if (resultado.Message == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + resultado.Message);
            }

        }

        /// <summary>
        /// Sends the new total, not a delta. For example, 3 in the cart sends 2. The guard means a
        /// quantity of 0 is never decremented, so the total sent is never negative. The row's
        /// Clicked handler then shows the new count, which the next tap counts from.
        /// </summary>
        async void Diminuir1(ProdutoSearch data)
        {
            var codigo = data.Codigo1;

            double valorCarrinho = data.Quantidade_Carrinho1;
            double totalApp = 0;

            // Example: a quantity of 0 skips the call entirely, while 1 sends "0".
            if (valorCarrinho >= 1)
            {
                totalApp = valorCarrinho - 1;

                string idCripCad = Settings.IdCripCad;

                // The total is formatted with double.ToString, which uses the current culture;
                // whole totals come out as plain digits such as "2".
                var result = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCripCad, codigo.ToString(), totalApp.ToString());

                // Only success shows the server's Retorno text; a failed update shows nothing.
                if (result.Message == "true")
                {
                    UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));
                }
            }
        }

        /// <summary>
        /// Sends the current quantity plus one, so 2 in the cart sends 3; there is no upper limit.
        /// Quantidade_Carrinho1 on the row is not changed here.
        /// </summary>
        async void Aumentar1(ProdutoSearch data)
        {
            var codigo = data.Codigo1;

            double valorCarrinho = data.Quantidade_Carrinho1;
            double totalApp = 0;

            totalApp = valorCarrinho + 1;

            string idCripCad = Settings.IdCripCad;

            var result = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCripCad, codigo.ToString(), totalApp.ToString());

            if (result.Message == "true")
            {
                // Both outcomes show the server's Retorno text for two seconds, so the user sees
                // the server's own message on success or failure.
                UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));

            }
            else
            {
                UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));
            }
        }


        /// <summary>
        /// Mirror of Diminuir1 for the second product: sends the new total, and only when the
        /// current quantity is at least 1.
        /// </summary>
        async void Diminuir2(ProdutoSearch data)
        {
            var codigo = data.Codigo2;

            double valorCarrinho = data.Quantidade_Carrinho2;
            double totalApp = 0;

            if (valorCarrinho >= 1)
            {
                totalApp = valorCarrinho - 1;

                string idCripCad = Settings.IdCripCad;

                var result = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCripCad, codigo.ToString(), totalApp.ToString());

                if (result.Message == "true")
                {
                    UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));
                }
            }
        }

        /// <summary>
        /// Mirror of Aumentar1 for the second product, sending the second quantity plus one.
        /// </summary>
        async void Aumentar2(ProdutoSearch data)
        {
            var codigo = data.Codigo2;

            double valorCarrinho = data.Quantidade_Carrinho2;
            double totalApp = 0;

            totalApp = valorCarrinho + 1;

            string idCripCad = Settings.IdCripCad;

            var result = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCripCad, codigo.ToString(), totalApp.ToString());

            if (result.Message == "true")
            {
                UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));

            }
            else
            {
                UserDialogs.Instance.Toast(result.Retorno, new TimeSpan(0, 0, 2));
            }
        }

        /// <summary>
        /// Opens the shopping cart page through the navigation service.
        /// </summary>
        async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShoppingCartViewModel>();
        }
    }
}
