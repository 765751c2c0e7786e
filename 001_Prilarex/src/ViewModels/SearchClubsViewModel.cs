using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.SearchClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Clubes;
using Prilarex.Services.Delivery;
using Prilarex.Sqlite.Models;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the club product search page: it loads the club's products that match a
    /// search term, shows an optional promotional banner, and lets the user like products, add them
    /// to the local shopping list or leave the club.
    /// </summary>
    public class SearchClubsViewModel: ViewModelBase
    {
        #region Variables
        BaseService baseService;

        private readonly Services.Clubes.IClubeService _clubeService;
        private readonly IShoppingCart _shoppingCartService;
        private readonly IConnectionService connection;


        /// <summary>
        /// Backing collection for ProdutosClubEnc; LoadProduct replaces it with a new empty
        /// collection on every load, so a refresh first clears the page.
        /// </summary>
        ObservableCollection<ProdutoSearch> produtosSearch;      

        bool isRefreshing;

        bool isVisivel;
        string filter;
        string semproduto;
        string pesquisado;

        public bool pesquisaSearchOuVoz;
        public string tipoStringDado;
        public string nameOf;
        public string codigo;


        /// <summary>
        /// Scratch values reused while building each row in LoadProduct; they carry no meaning
        /// between loads and only the row being built reads them.
        /// </summary>
        public string dePrecoOut1;
        public string dePrecoOut2;

        /// <summary>
        /// Per-row flags: a "from" price label is shown only when that slot's De_preco is
        /// non-empty.
        /// </summary>
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;

        /// <summary>
        /// Per-row flags: a product column is shown only when that slot's Por_preco is non-empty.
        /// </summary>
        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;

        /// <summary>
        /// Photo for each slot of the row being built, falling back to "nophotoproduto.png" when
        /// the server sends no photo.
        /// </summary>
        public string foto1Default;
        public string foto2Default;

        /// <summary>
        /// Banner image, its type (BannerId) and its value (BannerValue) come from the server
        /// response; BannerTapped receives a type string from the view and reads BannerValue for
        /// the "link" case.
        /// </summary>
        string banner;
        string bannerid;
        string bannervalue;

        bool isVisivelBanner;
        #endregion
        #region Binding Variables

        public bool BannerVisibility
        {
            get { return isVisivelBanner; }
            set { SetValue(ref isVisivelBanner, value); }
        }

        public string Banner
        {
            get { return banner; }
            set { SetValue(ref banner, value); }
        }

        public string BannerId
        {
            get { return bannerid; }
            set { SetValue(ref bannerid, value); }
        }

        public string BannerValue
        {
            get { return bannervalue; }
            set { SetValue(ref bannervalue, value); }
        }

        public string SemProduto 
        {
            get { return semproduto; }
            set { SetValue(ref semproduto, value); }
        }

        /// <summary>
        /// Each ProdutoSearch is one two-column row holding two products, slot 1 and slot 2, which
        /// is why the like and add commands come in pairs.
        /// </summary>
        public ObservableCollection<ProdutoSearch> ProdutosClubEnc
        {
            get { return produtosSearch; }
            set { SetValue(ref produtosSearch, value); }
        }

        public bool IsRefreshing 
        {
            get { return isRefreshing; }
            set { SetValue(ref isRefreshing, value); }
        }

        public bool Visivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public string Filter
        {
            get { return filter; }
            set { SetValue(ref filter, value); }
        }

        /// <summary>
        /// Raw server list as cast from the response; the displayed rows are copies built from it
        /// with display flags filled in.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }

        public bool _searchAndVisibility;
        /// <summary>
        /// Set once in the constructor from the runtime platform, so only one of the two search
        /// bars is visible; on platforms other than iOS and Android both stay false.
        /// </summary>
        public bool SearchAndVisibility
        {
            get => _searchAndVisibility;
            set => SetValue(ref _searchAndVisibility, value);
        }

        public bool _searchiOSVisibility;
        public bool SearchiOSVisibility
        {
            get => _searchiOSVisibility;
            set => SetValue(ref _searchiOSVisibility, value);
        }

        bool _visivelBtnCarrinho1;
        /// <summary>
        /// Overwritten for every row during LoadProduct, so after a load it holds the value of the
        /// last row; each row keeps its own copy.
        /// </summary>
        public bool VisivelBtnCarrinho1
        {
            get => _visivelBtnCarrinho1;
            set => SetValue(ref _visivelBtnCarrinho1, value);
        }

        bool _visivelBtnCarrinho2;
        public bool VisivelBtnCarrinho2
        {
            get => _visivelBtnCarrinho2;
            set => SetValue(ref _visivelBtnCarrinho2, value);
        }
        #endregion
        #region Commands
        /// <summary>
        /// Every command getter builds a new RelayCommand on each read, so commands hold no state
        /// between uses.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(LoadProductRefresh);
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new RelayCommand(Search);
            }
        }

        /// <summary>
        /// Like and add commands take the whole row; the 1 and 2 variants act on the left and right
        /// product of that row.
        /// </summary>
        public ICommand LikeCommand1
        {
            get
            {
                return new RelayCommand<ProdutoSearch>(LikeTapped1);
            }
        }
        public ICommand LikeCommand2
        {
            get
            {
                return new RelayCommand<ProdutoSearch>(LikeTapped2);
            }
        }
        public ICommand AddShopListCommand1
        {
            get
            {
                return new RelayCommand<ProdutoSearch>(AddShopList1);
            }
        }

        public ICommand AddShopListCommand2
        {
            get
            {
                return new RelayCommand<ProdutoSearch>(AddShopList2);
            }
        }

        public ICommand RemoveClub
        {
            get
            {
                return new RelayCommand(ExitClub);
            }
        }

        public ICommand BannerCommand
        {
            get
            {
                return new RelayCommand<string>(BannerTapped);
            }
        }

        public ICommand GoToShopListCommand
        {
            get { return new RelayCommand(GoToListShop); }
        }

        #endregion      
        #region Constructors
        /// <summary>
        /// Services come in through injection; the banner starts visible and the "not found"
        /// message starts hidden until the first load decides.
        /// </summary>
        public SearchClubsViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService,
            IClubeService clubeService,  IShoppingCart shoppingCartService)
            : base(connectionService, navigationService, dialogService)
        {
            _clubeService = clubeService;
            _shoppingCartService = shoppingCartService;

            baseService = new BaseService();

            SemProduto = "";

            Visivel = false;

            ProdutosSearchList = new List<ProdutoSearch>();

            BannerVisibility = true;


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
        # endregion
        #region Methods
        /// <summary>
        /// data must not be null, since ToString is called on it; the term is kept in pesquisado so
        /// a pull-to-refresh can repeat the same search.
        /// </summary>
        public override async Task InitializeAsync(object data)
        {
            pesquisado = data.ToString();
            // LoadProduct is async void and is not awaited, so InitializeAsync returns before the
            // products arrive; IsRefreshing tracks the load instead.
            LoadProduct(pesquisado);
        }
        /// <summary>
        /// Runs one search: checks connectivity, asks the club service for products of the current
        /// club (GlobalVariablesClass.idClube) matching the term, sets up the banner, then builds
        /// display rows or shows the "not found" message.
        /// </summary>
        async void LoadProduct(string itemPesquisado)
        {

            IsRefreshing = true;

            ProdutosClubEnc = new ObservableCollection<ProdutoSearch>();

            // Without a connection the method stops here with the list already emptied and the
            // spinner turned off, so the page shows no products.
            var response = await _connectionService.CheckConnection();

            if (!response.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(5));
                IsRefreshing = false;
                return;

            }
            string apiServiceUrlPath = GlobalVariablesClass.urlPrilarex + "retorna_produtos_clube";
            var idCripCad = Settings.IdCripCad;
            var responseMessage = await _clubeService.GetListSearchClube(apiServiceUrlPath, idCripCad, GlobalVariablesClass.idClube, itemPesquisado);


            if (responseMessage != null)
            {
                var mensagem = responseMessage.Mensagem;
                var count = responseMessage.Count;
                // The response's Banner must be a BannerData (or null); any other type throws
                // InvalidCastException here.
                var objBanner = (BannerData)responseMessage.Banner;
                // A banner counts only if it has a photo; otherwise all banner fields are cleared
                // and the banner is hidden, so a stale banner from an earlier search does not
                // linger.
                if (objBanner != null && !string.IsNullOrEmpty(objBanner.Foto))
                {
                    var bannerValor = objBanner.Valor;
                    var bannerTipo = objBanner.Tipo;
                    var bannerImagem = objBanner.Foto;
                    BannerId = bannerTipo;
                    BannerValue = bannerValor;
                    Banner = bannerImagem;
                    BannerVisibility = true;
                }
                else
                {
                    Banner = string.Empty;
                    BannerId = string.Empty;
                    BannerValue = string.Empty;
                    BannerVisibility = false;
                }

                // Mensagem and Count are compared as strings: only "true" with a count other than
                // "0" fills the list; for example Mensagem "true" with Count "0", or any other
                // Mensagem, shows the "not found" text.
                if (mensagem == "true")
                {
                    if (count != "0")
                    {
                        // Result must be a List<ProdutoSearch> when Count is not "0"; the cast
                        // throws InvalidCastException for any other type.
                        ProdutosSearchList = (List<ProdutoSearch>)responseMessage.Result;
                        foreach (ProdutoSearch item in ProdutosSearchList)
                        {
                            if (!String.IsNullOrEmpty(item.De_preco1))
                            {
                                dePrecoOut1 = item.De_preco1;
                                visibilidadeLabelDe_preco1 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco1 = false;
                            }
                           
                            if (!String.IsNullOrEmpty(item.De_preco2))
                            {
                                dePrecoOut2 = item.De_preco2;
                                visibilidadeLabelDe_preco2 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco2 = false;
                            }

                            if (!String.IsNullOrEmpty(item.Por_preco1))
                            {
                                visibilidadeColuna1 = true;
                            }
                            else
                            {
                                visibilidadeColuna1 = false;
                            }


                            if (!String.IsNullOrEmpty(item.Por_preco2))
                            {
                                visibilidadeColuna2 = true;
                            }
                            else
                            {
                                visibilidadeColuna2 = false;
                            }

                            if (!string.IsNullOrEmpty(item.Foto1))
                            {
                                foto1Default = item.Foto1;
                            }
                            else
                            {
                                foto1Default = "nophotoproduto.png";
                            }

                            if (!string.IsNullOrEmpty(item.Foto2))
                            {
                                foto2Default = item.Foto2;
                            }
                            else
                            {
                                foto2Default = "nophotoproduto.png";
                            }
                            
                            // Carrinho "true" means the product is already in the cart, so its
                            // add-to-cart button is hidden; for example Carrinho1 "true" and
                            // Carrinho2 "false" give a row with only the right-hand button
                            // visible.
                            if (item.Carrinho1 == "true")
                            {
                                VisivelBtnCarrinho1 = false;
                            }
                            else
                            {
                                VisivelBtnCarrinho1 = true;
                            }

                            if (item.Carrinho2 == "true")
                            {
                                VisivelBtnCarrinho2 = false;
                            }
                            else
                            {
                                VisivelBtnCarrinho2 = true;
                            }


                            // A new row is built instead of adding the server item directly, so
                            // the photo fallbacks and visibility flags computed above are stored
                            // on the row; both hearts always start unliked, whatever the server
                            // reports.
                            ProdutosClubEnc.Add(new ProdutoSearch
                            {
                                Id1 = item.Id1,
                                Codigo1 = item.Codigo1,
                                Nome1 = item.Nome1,
                                De_preco1 = item.De_preco1,
                                Por_preco1 = item.Por_preco1,
                                Observacao1 = item.Observacao1,
                                Foto1 = foto1Default,
                                Data_Termino1 = item.Data_Termino1,

                                Id2 = item.Id2,
                                Codigo2 = item.Codigo2,
                                Nome2 = item.Nome2,
                                De_preco2 = item.De_preco2,
                                Por_preco2 = item.Por_preco2,
                                Observacao2 = item.Observacao2,
                                Data_Termino2 = item.Data_Termino2,
                                Foto2 = foto2Default,

                                VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,

                                Coluna1Visivel = visibilidadeColuna1,
                                Coluna2Visivel = visibilidadeColuna2,

                                LikeOne = "heartunliked.svg",
                                LikeSecond = "heartunliked.svg",

                                Quantidade_Carrinho1 = item.Quantidade_Carrinho1,
                                Quantidade_Carrinho2 = item.Quantidade_Carrinho2,

                                Carrinho1 = item.Carrinho1,
                                Carrinho2 = item.Carrinho2,

                                VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                VisivelBtnCarrinho2 = VisivelBtnCarrinho2,

                            });
                        }
                    }
                    else
                    {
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
            else
            {
                // A null response means the server call failed, which is told apart from an empty
                // result set.
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
            }
            // Reached on every path except the no-connection return, which resets the spinner
            // itself.
            IsRefreshing = false;
        }

        /// <summary>
        /// Maps the tapped banner's type to a destination; singular and plural spellings of club
        /// and flyer types lead to the same page, and an unknown type does nothing.
        /// </summary>
        void BannerTapped(string bannerTipo)
        {
            switch (bannerTipo)
            {
                case "clubes":
                case "clube":
                    var bannerValorClube = BannerValue;
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "link":
                    // BannerValue must be an absolute URI here, or the Uri constructor throws
                    // UriFormatException.
                    Device.OpenUri(new Uri(BannerValue));
                    break;
                case "encartes":
                case "encarte":
                    var bannerValorEncarte = BannerValue;
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "radar":
                    break;
                case "notificacao":
                    _navigationService.NavigateToAsync<NotificationViewModel>();
                    break;
                case "fidelidade":
                    _navigationService.NavigateToAsync<FidelityViewModel>();
                    break;
                case "lista_de_compras":
                    _navigationService.NavigateToAsync<ShopListViewModel>();
                    break;

            }
        }

        /// <summary>
        /// A refresh repeats the search the page was opened with.
        /// </summary>
        void LoadProductRefresh()
        {
            LoadProduct(pesquisado);
        }

        void Search()
        {
            // The analytics event is sent before the empty check, so an empty search term is
            // tracked too.
            var properties = new Dictionary<string, string>
            {
                { "Nome Pesquisa", Filter }
            };
            Analytics.TrackEvent("Pesquisado", properties);
            if (string.IsNullOrEmpty(Filter))
            {
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation first; only "Sim" goes on to call the server, and any non-null
        /// response is treated as success before returning to the main page.
        /// </summary>
        async void ExitClub()
        {
            var idClubes = GlobalVariablesClass.idClube;

            var result = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Confirmar", "Remover o Clube do seu Perfil? ", "Sim", "Não");
            if (result)
            {
                string apiServiceUrlPath = GlobalVariablesClass.urlPrilarex + "remover_do_clube";

                var responseMessage = await _clubeService.RemoverClube(apiServiceUrlPath, GlobalVariablesClass.id_criptGlobal, idClubes);

                if (responseMessage != null)
                {
                    
                    UserDialogs.Instance.Toast("Removido do Clube !", TimeSpan.FromSeconds(1));

                    // Navigation happens after the toast so the confirmation appears while the
                    // user leaves the club page.
                    await _navigationService.NavigateToAsync<MainViewModel>();

                }
                else
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Ops!", "Nao foi possivel Sair do Clube, por favor tente novamente", "OK");
                }
            }
        }

        /// <summary>
        /// Likes the left product of the row through the club service with the "produto_clube"
        /// type; the analytics event is sent once the call returns, whatever its response.
        /// </summary>
        private async void LikeTapped1(ProdutoSearch dados)
        {
            var productId = dados.Id1;
            var nomeLike = dados.Nome1;
            var CodPess = Settings.IdCripCad;
            var responseMessage = await _clubeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", CodPess, productId, "produto_clube");
            var properties = new Dictionary<string,string>
            {
                { "Nome produto", nomeLike }
            };
            Analytics.TrackEvent("Like no Clube", properties);
        }

        /// <summary>
        /// Same as LikeTapped1 but for the right product of the row, using Id2 and Nome2.
        /// </summary>
        private async void LikeTapped2(ProdutoSearch dados)
        {
            var productId = dados.Id2;
            var nomeLike = dados.Nome2;
            var CodPess = Settings.IdCripCad;
            var responseMessage = await _clubeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", CodPess, productId, "produto_clube");            
            var properties = new Dictionary<string, string>
            {
                { "Nome produto", nomeLike }
            };
            Analytics.TrackEvent("Like no Clube", properties);
        }

        /// <summary>
        /// Saves the left product to the local shopping list through App.ShopRepository and
        /// confirms with a toast once the write completes.
        /// </summary>
        async void AddShopList1(ProdutoSearch data)
        {
            // The entry is saved with quantity "1" and an unchecked box.
            ListShop sh = new ListShop
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1,
            };

            await App.ShopRepository.AddNewProductAsync(sh);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Mirror of AddShopList1 for the right product, using slot 2's name, code and photo; the
        /// photo may be the "nophotoproduto.png" fallback set during loading.
        /// </summary>
        async void AddShopList2(ProdutoSearch data)
        {
            ListShop sh = new ListShop
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2,
            };

            await App.ShopRepository.AddNewProductAsync(sh);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Opens the shopping list page, the same page the "lista_de_compras" banner type leads to.
        /// </summary>
        async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }

        #endregion
    }
}
