/*
 * Loads the products of one selected category from a remote endpoint and exposes them, with a
 * promotional banner, as bindable properties and commands for a list in which each row holds two
 * products. InitializeAsync stores the category and calls LoadProducts, which checks connectivity,
 * calls the buy-online service, fills the banner fields and rebuilds ProdutosSearchEnc.
 * RefreshCommand runs the same load again. Because a row carries two products, every per-product
 * command has a 1 and a 2 variant that reads the matching numbered fields of the tapped
 * ProdutoSearch. The like and cart commands call their services with the user's
 * Settings.IdCripCad, and BannerCommand maps a banner type string to a navigation target.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using System.Threading.Tasks;
using static Prilarex.Models.SearchClass;
using System.Collections.ObjectModel;
using Prilarex.Services.Delivery;
using System.Linq;
using Acr.UserDialogs;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;
using System.Windows.Input;
using Prilarex.ViewModels.Base;
using Xamarin.Essentials;
using Prilarex.GlobalClasses;
using Akavache;
using System.Reactive.Linq;
using Prilarex.Services.LikeService;

namespace Prilarex.ViewModels.Delivery
{
    public class BuyOnlineViewModel : ViewModelBase
    {

        /// <summary>
        /// Services injected through the constructor. _buyOnlineService feeds LoadProducts,
        /// _likeService serves the like commands, and _shoppingCartService serves the add and
        /// quantity commands.
        /// </summary>
        private readonly IBuyOnline _buyOnlineService;
        private readonly ILike _likeService;
        private readonly IShoppingCart _shoppingCartService;


        /// <summary>
        /// Backs EncarteIdSelected. InitializeAsync sets it and LoadProducts reads its Nome, so
        /// LoadProducts must not run before InitializeAsync has stored a category.
        /// </summary>
        Models.Delivery.Categorias _encarteSelected;
        /// <summary>
        /// Backs ProdutosSearchEnc, the rows the list shows.
        /// </summary>
        ObservableCollection<ProdutoSearch> produtosSearch;

        /// <summary>
        /// Set to the selected category's Nome in InitializeAsync.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                SetValue(ref _title, value);
            }
        }

        public string Qnt1
        {
            get { return _qnt1; }
            set
            {
                SetValue(ref _qnt1, value);
            }
        }

        public string Qnt2
        {
            get { return _qnt2; }
            set
            {
                SetValue(ref _qnt2, value);
            }
        }

        /// <summary>
        /// LoadProducts writes this once per row and copies it into each new item, so after a load
        /// it holds the value for the last row. Each row's own button visibility is on its
        /// ProdutoSearch.
        /// </summary>
        public bool VisivelBtnCarrinho1
        {
            get { return _visivelBtnCarrinho1; }
            set
            {
                SetValue(ref _visivelBtnCarrinho1, value);
            }
        }

        public bool VisivelBtnQuantidade1
        {
            get { return _visivelBtnQuantidade1; }
            set
            {
                SetValue(ref _visivelBtnQuantidade1, value);
            }
        }
        public bool VisivelBtnCarrinho2
        {
            get { return _visivelBtnCarrinho2; }
            set
            {
                SetValue(ref _visivelBtnCarrinho2, value);
            }
        }

        public bool VisivelBtnQuantidade2
        {
            get { return _visivelBtnQuantidade2; }
            set
            {
                SetValue(ref _visivelBtnQuantidade2, value);
            }
        }

        /// <summary>
        /// Holds the banner photo from the last response, or an empty string when the response had
        /// no banner photo.
        /// </summary>
        public string Banner
        {
            get { return banner; }
            set
            {
                SetValue(ref banner, value);
            }
        }

        /// <summary>
        /// Holds the banner's Tipo from the response.
        /// </summary>
        public string BannerId
        {
            get { return bannerid; }
            set
            {
                SetValue(ref bannerid, value);
            }
        }

        /// <summary>
        /// Holds the banner's Valor. BannerTapped uses it as the address for the "link" type.
        /// </summary>
        public string BannerValue
        {
            get { return bannervalue; }
            set
            {
                SetValue(ref bannervalue, value);
            }
        }


        public string LikeOne
        {
            get { return _likeOne; }
            set
            {
                SetValue(ref _likeOne, value);
            }
        }

        public string LikeSecond
        {
            get { return _likeSecond; }
            set
            {
                SetValue(ref _likeSecond, value);
            }

        }

        /// <summary>
        /// The category passed to InitializeAsync. Its Nome becomes Title and its Codigo_Erp is
        /// stored for this load and for every refresh.
        /// </summary>
        public Models.Delivery.Categorias EncarteIdSelected
        {
            get { return _encarteSelected; }
            set
            {
                SetValue(ref _encarteSelected, value);
            }
        }

        /// <summary>
        /// codigo_Erp is stored by InitializeAsync and reused by LoadProductRefreshing. The
        /// dePrecoOut and visibilidade fields are per-row scratch values that LoadProducts
        /// overwrites before it builds each item.
        /// </summary>
        public string nameOf, codigo, codigo_Erp, dePrecoOut1, dePrecoOut2;
        public bool visibilidadeLabelDe_preco1, visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1, visibilidadeColuna2;

        /// <summary>
        /// Empty while a load finds products. Set to a "not found" message when the response
        /// reports a count of "0".
        /// </summary>
        public string SemProduto
        {
            get { return semproduto; }
            set
            {
                SetValue(ref semproduto, value);
            }
        }

        /// <summary>
        /// LoadProducts sets this true on entry and false on exit, on both the offline and the
        /// online path.
        /// </summary>
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                SetValue(ref isRefreshing, value);
            }
        }


        /// <summary>
        /// Set true only in the zero-count branch of LoadProducts.
        /// </summary>
        public bool Visivel
        {
            get { return isVisivel; }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }
        /// <summary>
        /// Starts true in the constructor. Each online load then sets it from whether the
        /// response's banner has a photo.
        /// </summary>
        public bool BannerVisibility
        {
            get { return isBannerVisivel; }
            set
            {
                SetValue(ref isBannerVisivel, value);
            }
        }


        public bool VisivelDestaqueFoto1
        {
            get { return _visiveldestaquefoto1; }
            set
            {
                SetValue(ref _visiveldestaquefoto1, value);
            }
        }
        public bool VisivelDestaqueFoto2
        {
            get { return _visiveldestaquefoto2; }
            set
            {
                SetValue(ref _visiveldestaquefoto2, value);
            }
        }


        public string Filter
        {
            get { return filter; }
            set
            {
                SetValue(ref filter, value);
            }
        }
        /// <summary>
        /// The raw list cast from the response. It is a plain auto-property, so only
        /// ProdutosSearchEnc, which is built from it, is what the list binds to.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }

        /// <summary>
        /// The constructor sets this true only on Android. SearchiOSVisibility is set true only on
        /// iOS, and on any other platform both stay false.
        /// </summary>
        public bool SearchAndVisibility
        {
            get => _searchAndVisibility;
            set
            {
                SetValue(ref _searchAndVisibility, value);
            }
        }

        public bool SearchiOSVisibility
        {
            get => _searchiOSVisibility;
            set
            {
                SetValue(ref _searchiOSVisibility, value);
            }
        }

        /// <summary>
        /// Per-row scratch photo names. LoadProducts swaps in "nophotoproduto.png" when a row's
        /// photo is null or empty.
        /// </summary>
        public string foto1Default, foto2Default;
        /// <summary>
        /// Each load assigns a new collection instead of clearing the current one.
        /// </summary>
        public ObservableCollection<ProdutoSearch> ProdutosSearchEnc
        {
            get
            {
                return produtosSearch;
            }
            set
            {
                SetValue(ref produtosSearch, value);
            }
        }

        /// <summary>
        /// Every command property is expression-bodied, so each read builds a new RelayCommand.
        /// RefreshCommand reloads with the same arguments InitializeAsync used.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(LoadProductRefreshing);

        /// <summary>
        /// These send a like for the first or second product of the tapped row.
        /// </summary>
        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearch>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearch>(LikeTapped2);
        /// <summary>
        /// Takes a banner type string and hands it to BannerTapped.
        /// </summary>
        public ICommand BannerCommand => new RelayCommand<string>(BannerTapped);

        /// <summary>
        /// The add commands put one unit of the row's Codigo1 or Codigo2 in the cart. The Diminui
        /// and Aumentar commands send the new absolute quantity for that code.
        /// </summary>
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearch>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearch>(AddShopList2);
        public ICommand DiminuiCommand1 => new RelayCommand<ProdutoSearch>(Diminuir1);
        public ICommand AumentarCommand1 => new RelayCommand<ProdutoSearch>(Aumentar1);
        public ICommand DiminuiCommand2 => new RelayCommand<ProdutoSearch>(Diminuir2);
        public ICommand AumentarCommand2 => new RelayCommand<ProdutoSearch>(Aumentar2);
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        /// <summary>
        /// ImageFull commands open the high-resolution photo. Share commands open the platform
        /// share sheet with the product's share text.
        /// </summary>
        public ICommand ImageFullCommand1 => new RelayCommand<ProdutoSearch>(ImageFull01_Tapped);
        public ICommand ImageFullCommand2 => new RelayCommand<ProdutoSearch>(ImageFull02_Tapped);
        public ICommand ShareCommand1 => new RelayCommand<ProdutoSearch>(ShareTapped1);
        public ICommand ShareCommand2 => new RelayCommand<ProdutoSearch>(ShareTapped2);

        bool isVisivel, isBannerVisivel, isRefreshing;
        string filter, semproduto;
        public bool pesquisaSearchOuVoz;
        /// <summary>
        /// Set to idEnc in LoadProducts when GlobalVariablesClass.pesquisaSearchOuVoz is false and
        /// idEnc is not empty.
        /// </summary>
        public string tipoStringDado;

        string banner;
        string bannerid;
        string bannervalue;
        public bool _searchAndVisibility, _searchiOSVisibility;
        public string _likeOne;
        public string _likeSecond;
        /// <summary>
        /// Per-row scratch highlight flags: false when Destaque is "0", and true for any other
        /// value, null included.
        /// </summary>
        public bool visibilidadeDestaqueFoto1, visibilidadeDestaqueFoto2;
        bool _visiveldestaquefoto1, _visiveldestaquefoto2;
        bool _visivelBtnCarrinho1, _visivelBtnQuantidade1, _visivelBtnCarrinho2, _visivelBtnQuantidade2;
        string _title, _qnt1, _qnt2;


        /// <summary>
        /// The base class receives the connection, navigation and dialog services and exposes them
        /// as the _connectionService, _navigationService and _dialogService used below.
        /// </summary>
        public BuyOnlineViewModel(IConnectionService connectionService, 
            INavigationService navigationService, 
            IDialogService dialogService, 
            IBuyOnline buyOnlineService, 
            ILike likeService, IShoppingCart shoppingCartService) 
            : base(connectionService, navigationService, dialogService)
        {
            _buyOnlineService = buyOnlineService;
            _likeService = likeService;
            _shoppingCartService = shoppingCartService;

            SearchAndVisibility = false;
            SearchiOSVisibility = false;
            SemProduto = string.Empty;
            BannerVisibility = true;

            // On iOS or Android one of the two search-bar flags is turned on. Any other platform
            // matches no case.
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

        /// <summary>
        /// The cast needs data to be a Models.Delivery.Categorias. Any other type throws
        /// InvalidCastException, and null makes the next line throw NullReferenceException. The
        /// encarte id passed on comes from GlobalVariablesClass.idEncarte, not from data, and the
        /// search word is always empty.
        /// </summary>
        public async override Task InitializeAsync(object data)
        {
            EncarteIdSelected = (Models.Delivery.Categorias)data;
            Title = EncarteIdSelected.Nome;
            codigo_Erp = EncarteIdSelected.Codigo_Erp;
            await LoadProducts(GlobalVariablesClass.idEncarte, codigo_Erp, string.Empty);
        }

        /// <summary>
        /// An empty idEnc builds rows by plain projection with both columns shown. A non-empty
        /// idEnc builds each row with computed price, column, photo, highlight and cart-button
        /// flags. codErp and word are only forwarded to the service.
        /// </summary>
        public async Task LoadProducts(string idEnc, string codErp, string word)
        {
            IsRefreshing = true;
            string getIdEncarte = EncarteIdSelected.Nome;
            // The user identifier sent with the request.
            var idcrip = Settings.IdCripCad;


            // When offline, the only effect is a toast, and the banner and rows keep their values
            // from the previous load.
            var conn = await _connectionService.CheckConnection();
            if (!conn.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(5));
            }
            else
            {
                // The request URL is the shared base URL with the endpoint name appended.
                var response = await _buyOnlineService.GetBuyOnline(GlobalVariablesClass.urlPrilarex + "retorna_produtos_encarte", idcrip, idEnc, codErp, word);

                // Message and Count are both compared as strings below, against "true" and "0".
                var message = response.Message;
                var cont = response.Count;

                // Cast to BannerData. A null banner is handled by the check that follows.
                var getBanner = (BannerData)response.Banner;

                // The banner is shown only when it has a photo. Otherwise all banner fields are
                // cleared and hidden.
                if (getBanner != null && !string.IsNullOrEmpty(getBanner.Foto))
                {

                    BannerVisibility = true;

                    BannerId = getBanner.Tipo;
                    BannerValue = getBanner.Valor;
                    Banner = getBanner.Foto;
                }
                else
                {
                    Banner = string.Empty;
                    BannerId = string.Empty;
                    BannerValue = string.Empty;
                    BannerVisibility = false;
                }

                // If Message is anything but "true", the rows and SemProduto are left unchanged.
                // The banner has already been updated above.
                if (message == "true")
                {
                    // Only the exact string "0" counts as empty. For example, "12" or a null Count
                    // both go on to build rows.
                    if (cont != "0")
                    {
                        SemProduto = "";
                        // With an empty idEnc, the rows are projected from this response's
                        // products with both columns shown.
                        if (string.IsNullOrEmpty(idEnc))
                        {
                            // Result must be a List<ProdutoSearch>, or the cast throws
                            // InvalidCastException.
                            ProdutosSearchList = (List<ProdutoSearch>)response.Result;

                            // Projected rows carry no cart quantity, Carrinho, highlight or icon
                            // data, so those properties stay at their defaults.
                            ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>(ToProdutoSearchItemViewModel());

                        }
                        else
                        {
                            ProdutosSearchList = (List<ProdutoSearch>)response.Result;


                            if (GlobalVariablesClass.pesquisaSearchOuVoz)
                            {
                                if (!string.IsNullOrEmpty(string.Empty))
                                {
                                    tipoStringDado = string.Empty;
                                    GlobalVariablesClass.pesquisaSearchOuVoz = false;
                                }
                            }
                            else if (!string.IsNullOrEmpty(idEnc))

                            {
                                // This records idEnc only when the global search-or-voice flag is
                                // off.
                                tipoStringDado = idEnc;
                            }




                            // The new collection is assigned before the loop, and each row is then
                            // added to it one by one.
                            ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();


                            foreach (var row in ProdutosSearchList)
                            {

                                // The old-price label shows only when De_preco1 is not empty. For
                                // example, "9,99" shows it and "" hides it. dePrecoOut1 keeps its
                                // previous value when the price is empty.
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

                                // A column shows only when its product has a Por_preco. For
                                // example, a row whose second product has an empty Por_preco2
                                // builds an item with Coluna2Visivel false.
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


                                // Rows without a photo get the bundled placeholder image instead
                                // of an empty source.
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


                                // Only the exact string "0" hides the highlight. "1", any other
                                // text or null shows it.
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


                                

                                // Carrinho equal to "true" hides the add-to-cart button, and any
                                // other value shows it. These writes go through the public
                                // properties on every row.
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


                                // Each item copies the response fields and swaps in the resolved
                                // photos and the computed flags. The like and share icons always
                                // start in their unliked and gray states, whatever the server
                                // holds.
                                ProdutosSearchEnc.Add(new ProdutoSearch
                                {

                                    Id1 = row.Id1,
                                    Codigo1 = row.Codigo1,
                                    Nome1 = row.Nome1,
                                    De_preco1 = row.De_preco1,
                                    Por_preco1 = row.Por_preco1,
                                    Unidade1 = row.Unidade1,
                                    Observacao1 = row.Observacao1,
                                    Destaque1 = row.Destaque1,
                                    Destaque_foto1 = row.Destaque_foto1,
                                    Foto1 = foto1Default,
                                    Foto_Alta1 = row.Foto_Alta1,
                                    Quantidade_Carrinho1 = row.Quantidade_Carrinho1,
                                    Link1 = row.Link1,
                                    Compartilhar1 = row.Compartilhar1,

                                    Id2 = row.Id2,
                                    Codigo2 = row.Codigo2,
                                    Nome2 = row.Nome2,
                                    De_preco2 = row.De_preco2,
                                    Por_preco2 = row.Por_preco2,
                                    Unidade2 = row.Unidade2,
                                    Observacao2 = row.Observacao2,
                                    Destaque2 = row.Destaque2,
                                    Destaque_foto2 = row.Destaque_foto2,
                                    Foto2 = foto2Default,
                                    Foto_Alta2 = row.Foto_Alta2,
                                    Quantidade_Carrinho2 = row.Quantidade_Carrinho2,
                                    Link2 = row.Link2,
                                    Compartilhar2 = row.Compartilhar2,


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

                                    VisivelDestaqueFoto1 = visibilidadeDestaqueFoto1,
                                    VisivelDestaqueFoto2 = visibilidadeDestaqueFoto2,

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
                        // A count of "0" empties the list and shows the not-found message.
                        SemProduto = "Produto(s) não localizados tente novamente!";
                        Visivel = true;
                        ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();
                    }
                }
            }
            // This runs after both the offline toast and a completed online load.
            IsRefreshing = false;
        }

        /// <summary>
        /// Maps ProdutosSearchList field by field and sets every price and column flag true. Photos
        /// are copied as they are, with no placeholder. Select is lazy, and the
        /// ObservableCollection constructor enumerates it at once, so the list is read as it stands
        /// during LoadProducts.
        /// </summary>
        private IEnumerable<ProdutoSearch> ToProdutoSearchItemViewModel()
        {
            return ProdutosSearchList.Select(l => new ProdutoSearch
            {
                Id1 = l.Id1,
                Codigo1 = l.Codigo1,
                Nome1 = l.Nome1,
                De_preco1 = l.De_preco1,
                Por_preco1 = l.Por_preco1,
                Unidade1 = l.Unidade1,
                Observacao1 = l.Observacao1,
                Foto1 = l.Foto1,
                Foto_Alta1 = l.Foto_Alta1,
                Link1 = l.Link1,
                Compartilhar1 = l.Compartilhar1,
                

                Id2 = l.Id2,
                Codigo2 = l.Codigo2,
                Nome2 = l.Nome2,
                De_preco2 = l.De_preco2,
                Por_preco2 = l.Por_preco2,
                Unidade2 = l.Unidade2,
                Observacao2 = l.Observacao2,
                Foto2 = l.Foto2,
                Foto_Alta2 = l.Foto_Alta2,
                Link2 = l.Link2,
                Compartilhar2 = l.Compartilhar2,



                VisibilidadeDePreco1 = true,
                VisibilidadeDePreco2 = true,

                Coluna1Visivel = true,
                Coluna2Visivel = true


            });

        }

        /// <summary>
        /// Reloads with GlobalVariablesClass.idEncarte and the codigo_Erp stored by
        /// InitializeAsync, with an empty word, as InitializeAsync does.
        /// </summary>
        async void LoadProductRefreshing()
        {
            string getIdEncarte = Settings.IdEncarte;
            string getIdPesquisa = Settings.IdPesquisa;
            await LoadProducts(GlobalVariablesClass.idEncarte, codigo_Erp, string.Empty);
           
        }

        /// <summary>
        /// Posts a like for Id1 with the type "produto_encarte". The row's like icon is not changed
        /// here.
        /// </summary>
        async void LikeTapped1(ProdutoSearch data)
        {
            string produto1id = data.Id1;
            string produtoNome1 = data.Nome1;
            var idcrip = Settings.IdCripCad;

            var response = await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idcrip, produto1id, "produto_encarte");
        }

        /// <summary>
        /// Same as LikeTapped1, using the second product's Id2.
        /// </summary>
        async void LikeTapped2(ProdutoSearch data)
        {
            string produto2id = data.Id2;
            string produtoNome2 = data.Nome2;

            var idcrip = Settings.IdCripCad;

            var response = await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idcrip, produto2id, "produto_encarte");
        }

        /// <summary>
        /// Adds the product by Codigo1, not Id1, with a fixed quantity of "1". A "true" reply shows
        /// a toast. Any other reply is written only to the console.
        /// </summary>
        async void AddShopList1(ProdutoSearch data)
        {
            string produtoId = data.Codigo1;
            string produtoNome = data.Nome1;
            int qnt = 1;

            var idcrip = Settings.IdCripCad;
            var response = await _shoppingCartService.AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idcrip, produtoId, produtoNome, qnt.ToString());
            var respo = response.Message;
            if (respo == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + respo);
            }
        }

        /// <summary>
        /// Same as AddShopList1, using Codigo2 and Nome2.
        /// </summary>
        async void AddShopList2(ProdutoSearch data)
        {
            string produtoId = data.Codigo2;
            string produtoNome = data.Nome2;
            int qnt = 1;
            var idcrip = Settings.IdCripCad;

            var response = await _shoppingCartService.AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idcrip, produtoId, produtoNome, qnt.ToString());
            var respo = response.Message;

            if (respo == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + respo);
            }
        }


        /// <summary>
        /// Sends the new absolute quantity, not a delta. For example, 3 in the cart sends "2", and
        /// 1 sends "0". With 0 the tap does nothing. The row's Clicked handler then shows the new
        /// count, which the next tap counts from.
        /// </summary>
        async void Diminuir1(ProdutoSearch data)
        {
            string produtoId = data.Codigo1;
            if (data.Quantidade_Carrinho1 >= 1)
            {

                var quantidadeUnitaria = data.Quantidade_Carrinho1 - 1;

                var idcrip = Settings.IdCripCad;
                var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcrip, produtoId, quantidadeUnitaria.ToString());
                var respo = response.Message;

                if (respo == "true")
                {
                    UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
                }
            }
        }

        /// <summary>
        /// Sends the new absolute quantity. For example, 2 in the cart sends "3", and 0 sends "1".
        /// No upper limit is checked here, and the server's Retorno text is shown as a toast
        /// whatever the reply.
        /// </summary>
        async void Aumentar1(ProdutoSearch data)
        {
            string produtoId = data.Codigo1;

            var quantidadeUnitaria = data.Quantidade_Carrinho1 + 1;

            var idcrip = Settings.IdCripCad;
            var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcrip, produtoId, quantidadeUnitaria.ToString());
            var respo = response.Message;

            if (respo == "true")
            {
                UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
            }
            else
            {
                UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
            }
        }

        /// <summary>
        /// Mirrors Diminuir1 for the second product. For example, Quantidade_Carrinho2 of 1 sends
        /// "0", and 0 sends nothing.
        /// </summary>
        async void Diminuir2(ProdutoSearch data)
        {
            string produtoId = data.Codigo2;

            if (data.Quantidade_Carrinho2 >= 1)
            {
                var quantidadeUnitaria = data.Quantidade_Carrinho2 - 1;

                var idcrip = Settings.IdCripCad;
                var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcrip, produtoId, quantidadeUnitaria.ToString());
                var respo = response.Message;

                if (respo == "true")
                {
                    UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
                }
            }
        }
        /// <summary>
        /// Mirrors Aumentar1 for the second product. For example, Quantidade_Carrinho2 of 4 sends
        /// "5" for Codigo2.
        /// </summary>
        async void Aumentar2(ProdutoSearch data)
        {
            string produtoId = data.Codigo2;

            var quantidadeUnitaria = data.Quantidade_Carrinho2 + 1;

            var idcrip = Settings.IdCripCad;
            var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcrip, produtoId, quantidadeUnitaria.ToString());
            var respo = response.Message;

            if (respo == "true")
            {
                UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
            }
            else
            {
                UserDialogs.Instance.Toast(response.Retorno, TimeSpan.FromSeconds(2));
            }
        }
        /// <summary>
        /// Passes Foto_Alta1 as navigation data, not the Foto1 that may have been replaced by the
        /// placeholder.
        /// </summary>
        private async void ImageFull01_Tapped(ProdutoSearch data)
        {
            await _navigationService.NavigateToAsync<PictureViewModel>(data.Foto_Alta1);
        }
        /// <summary>
        /// Same as ImageFull01_Tapped, passing Foto_Alta2.
        /// </summary>
        private async void ImageFull02_Tapped(ProdutoSearch data)
        {
            await _navigationService.NavigateToAsync<PictureViewModel>(data.Foto_Alta2);
        }

        /// <summary>
        /// Shares only the Compartilhar1 text through the Xamarin.Essentials share sheet.
        /// </summary>
        async void ShareTapped1(ProdutoSearch data)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = data.Compartilhar1,
            });
        }

        /// <summary>
        /// Same as ShareTapped1, sharing Compartilhar2.
        /// </summary>
        async void ShareTapped2(ProdutoSearch data)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = data.Compartilhar2,
            });

        }

        /// <summary>
        /// Opens the shopping cart page with no navigation data.
        /// </summary>
        async void GoToListShop()
        {
                await _navigationService.NavigateToAsync<ShoppingCartViewModel>();
        }

        /// <summary>
        /// Maps the banner type to a page. Unknown types do nothing, and the navigation tasks are
        /// started without being awaited. Only the "link" case uses BannerValue.
        /// </summary>
        void BannerTapped(string bannerTipo)
        {
            switch (bannerTipo)
            {
                case "clubes":

                    var clube = BannerValue;

                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;

                case "clube":

                    var clubeid = BannerValue;

                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "link":

                    // System.Uri needs an absolute address. An empty or relative BannerValue
                    // throws UriFormatException, and a null one throws ArgumentNullException.
                    Device.OpenUri(new System.Uri(BannerValue));

                    break;

                case "encartes":

                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "encarte":

                    var idencarte = BannerValue;
                    _navigationService.NavigateToAsync<EncartesViewModel>();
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

    }
}
