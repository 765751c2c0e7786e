/*
 * Shows a list of offer rows, where each row carries two products whose members end in 1 and 2.
 * InitializeAsync and pull-to-refresh both call LoadAllOffers with an empty search word.
 * LoadAllOffers checks the connection, fetches offers for the user id stored in Settings, sets the
 * banner properties and rebuilds ProdutosSearchEnc with per-slot display flags. The per-slot
 * commands like, share, add to the shopping list or change the cart quantity through the injected
 * services, passing the same stored user id. The banner command routes to another screen according
 * to the banner type string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.SearchClass;
using Prilarex.Services.AllOffers;
using Prilarex.Services.Delivery;
using Prilarex.Services.LikeService;
using Prilarex.ViewModels.Base;
using Prilarex.ViewModels.Delivery;
using GalaSoft.MvvmLight.Command;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model responsible for providing the list of all offers
    /// </summary>
    public class AllOffersViewModel : ViewModelBase
    {

        #region Fields

        /// <summary>
        /// Injected by the constructor and used by LoadAllOffers and by the like and cart commands
        /// respectively.
        /// </summary>
        private readonly IAllOffers _alloffersService;
        private readonly IShoppingCart _shoppingCartService;
        private readonly ILike _likeService;
        private Encarte _encarteSelected;
        private string banner;
        private string bannerid;
        private string bannervalue;

        private ObservableCollection<ProdutoSearch> produtosSearch;
        private bool isRefreshing;

        /// <summary>
        /// These public fields, through visibilidadeDestaqueFoto2 below, serve as per-row scratch
        /// values in LoadAllOffers. The loop overwrites them on every iteration, so after loading
        /// they describe only the last row.
        /// </summary>
        public string nameOf;
        public string codigo;
        public string foto1Default;
        public string foto2Default;
        public string dePrecoOut1;
        public string dePrecoOut2;
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;
        /// <summary>
        /// Backing fields for the two search-bar flags. The constructor sets at most one of them to
        /// true, depending on the platform.
        /// </summary>
        public bool _searchAndVisibility;
        public bool _searchiOSVisibility;
        public string _likeOne;
        public string _likeSecond;
        public bool visibilidadeDestaqueFoto1;
        public bool visibilidadeDestaqueFoto2;
        private bool _visiveldestaquefoto1;
        private bool _visiveldestaquefoto2;
        private string _shareGray1;
        private string _shareGray2;
        private string _buttonAddChangeText1;
        private string _buttonAddChangeText2;
        /// <summary>
        /// Set per row to "Comprar" when that slot's link is non-empty, otherwise to "Adicionar na
        /// lista".
        /// </summary>
        public string textbutton1;
        public string textbutton2;

        /// <summary>
        /// Set through their properties on every row while loading, then copied into the row
        /// object. Afterwards they hold the last row's values and have raised a change notification
        /// for each row.
        /// </summary>
        private bool _visivelBtnCarrinho1;
        private bool _visivelBtnCarrinho2;

        /// <summary>
        /// True only when the server reports zero products, which shows the empty-state text in
        /// SemProduto.
        /// </summary>
        private bool isVisivel;
        private bool isVisivelBanner;
        private string filter;
        private string semproduto;
        public bool pesquisaSearchOuVoz;
        public string tipoStringDado;

        #endregion

        #region Properties

        /// <summary>
        /// Banner holds the banner image (Foto), BannerId its Tipo and BannerValue its Valor. When
        /// no banner photo is available, all three are cleared together and BannerVisibility is
        /// turned off.
        /// </summary>
        public string Banner
        {
            get { return banner; }
            set
            {
                SetValue(ref banner, value);
            }
        }
        public string BannerId
        {
            get { return bannerid; }
            set
            {
                SetValue(ref bannerid, value);
            }
        }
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

        public string ShareGray1
        {
            get { return _shareGray1; }
            set
            {
                SetValue(ref _shareGray1, value);
            }
        }

        public string ShareGray2
        {
            get { return _shareGray2; }
            set
            {
                SetValue(ref _shareGray2, value);
            }
        }

        public string ButtonAddChangeText1
        {
            get { return _buttonAddChangeText1; }
            set
            {
                SetValue(ref _buttonAddChangeText1, value);
            }
        }

        public string ButtonAddChangeText2
        {
            get { return _buttonAddChangeText2; }
            set
            {
                SetValue(ref _buttonAddChangeText2, value);
            }
        }
        /// <summary>
        /// Not read or written by any of this class's own methods.
        /// </summary>
        public Encarte EncarteIdSelected
        {
            get { return _encarteSelected; }
            set { SetValue(ref _encarteSelected, value); }
        }

        /// <summary>
        /// Empty until a load reports zero products, and never reset by a later load that finds
        /// products.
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
        /// Drives the pull-to-refresh spinner and is set only by LoadAllOffers.
        /// </summary>
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                SetValue(ref isRefreshing, value);
            }
        }

        public bool Visivel
        {
            get { return isVisivel; }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }
        public bool BannerVisibility
        {
            get { return isVisivelBanner; }
            set
            {
                SetValue(ref isVisivelBanner, value);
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
        /// Plain auto-property with no change notification. It holds the raw service result cast to
        /// a list, which is the source for building ProdutosSearchEnc.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }

        public bool SearchAndVisibility
        {
            get { return _searchAndVisibility; }
            set
            {
                SetValue(ref _searchAndVisibility, value);
            }
        }

        public bool SearchiOSVisibility
        {
            get { return _searchiOSVisibility; }
            set
            {
                SetValue(ref _searchiOSVisibility, value);
            }
        }



        /// <summary>
        /// Each successful load replaces this with a new empty collection and then fills it with
        /// Add, so the bound list first sees the reset and then one insertion per row.
        /// </summary>
        public ObservableCollection<ProdutoSearch> ProdutosSearchEnc
        {
            get { return produtosSearch; }
            set
            {
                SetValue(ref produtosSearch, value);
            }
        }

        public bool VisivelBtnCarrinho1
        {
            get { return _visivelBtnCarrinho1; }
            set
            {
                SetValue(ref _visivelBtnCarrinho1, value);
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

        #endregion

        #region Commands

        // This is the pull to refresh Command
        public ICommand RefreshCommand => new RelayCommand(LoadProductRefreshing);
        /// <summary>
        /// Commands ending in 1 act on a row's first product and those ending in 2 on its second.
        /// The parameter is the whole row. Each property read creates a new RelayCommand.
        /// </summary>
        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearch>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearch>(LikeTapped2);
        public ICommand ShareCommand1 => new RelayCommand<ProdutoSearch>(ShareTapped1);
        public ICommand ShareCommand2 => new RelayCommand<ProdutoSearch>(ShareTapped2);
        public ICommand BannerCommand => new RelayCommand<string>(BannerTapped);
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearch>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearch>(AddShopList2);

        public ICommand DiminuiCommand1 => new RelayCommand<ProdutoSearch>(Diminuir1);

        public ICommand AumentarCommand1 => new RelayCommand<ProdutoSearch>(Aumentar1);

        public ICommand DiminuiCommand2 => new RelayCommand<ProdutoSearch>(Diminuir2);

        public ICommand AumentarCommand2 => new RelayCommand<ProdutoSearch>(Aumentar2);

        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        #endregion

        #region Constructors
        public AllOffersViewModel(
                                 IConnectionService connectionService,
                                 INavigationService navigationService,
                                 IDialogService dialogService,
                                 IAllOffers alloffersService,
                                 ILike likeService,
                                IShoppingCart shoppingCartService)
                    : base(connectionService,
                          navigationService,
                          dialogService)
        {

            _alloffersService = alloffersService;
            _shoppingCartService = shoppingCartService;
            _likeService = likeService;

            // Both search flags start false, so on platforms other than iOS and Android neither
            // search bar is shown.
            SearchAndVisibility = false;
            SearchiOSVisibility = false;
            SemProduto = string.Empty;
            BannerVisibility = true;

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    SearchiOSVisibility = true;
                    break;
                case Device.Android:
                    SearchAndVisibility = true;
                    break;
                default:
                    break;
            }
           
        }

        /// <summary>
        /// The first load uses an empty word, which requests the unfiltered offer list.
        /// </summary>
        public override async Task InitializeAsync(object data)
        {
                await LoadAllOffers(string.Empty);
           
        }

        /// <summary>
        /// How our view model's data is retrieved
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private async Task LoadAllOffers(string word)
        {
            // The spinner is turned on here and off at the end on both the offline and online
            // paths. If an awaited call throws, the final line is skipped and the spinner stays
            // on.
            IsRefreshing = true;

            var idcript = Settings.IdCripCad;

            var conectado = await _connectionService.CheckConnection();
            // When offline, only a 10-second toast appears. The banner, the list, Visivel and
            // SemProduto keep whatever values they had before.
            if (!conectado.IsSuccess)
            {

                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                // The endpoint is the base URL with "retorna_todas_ofertas" appended. The user id
                // and search word go with it.
                var encarte_offers = await this._alloffersService.GetAllOffers(GlobalVariablesClass.urlPrilarex + "retorna_todas_ofertas", idcript, word);

                var mensagem = encarte_offers.Mensagem;
                var count = encarte_offers.Count;
                if (encarte_offers.Banner != null)
                {
                    // The explicit cast assumes Banner holds a BannerData. The banner is shown
                    // only when that object has a non-empty Foto; otherwise it is hidden exactly
                    // as when Banner is null.
                    Models.SearchClass.BannerData banne = (BannerData)encarte_offers.Banner;
                    if (banne != null && !string.IsNullOrEmpty(banne.Foto))
                    {
                        BannerVisibility = true;
                        BannerId = banne.Tipo;
                        BannerValue = banne.Valor;
                        Banner = banne.Foto;
                    }
                    else
                    {
                        Banner = string.Empty;
                        BannerId = string.Empty;
                        BannerValue = string.Empty;
                        BannerVisibility = false;
                    }
                }

                else
                {
                    Banner = string.Empty;
                    BannerId = string.Empty;
                    BannerValue = string.Empty;
                    BannerVisibility = false;
                }

                // Mensagem and Count are compared as strings. Any Mensagem other than "true"
                // leaves the list and empty-state properties unchanged. With "true" and Count "0",
                // the list is emptied and the message is shown; any other count, "12" for example,
                // builds the rows.
                if (mensagem == "true")
                {
                    if (count != "0")
                    {
                        // The explicit cast assumes Result holds a List<ProdutoSearch>.
                        ProdutosSearchList = (List<ProdutoSearch>)encarte_offers.Result;

                        ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();
                        // Hides the empty-state text before the rows are built.
                        Visivel = false;
                        foreach (var loop in ProdutosSearchList)
                        {
                            // A "de" price label is shown only when that slot's De_preco is
                            // non-empty. A slot's column is shown only when its Por_preco is
                            // non-empty, so a slot with no "por" price is hidden entirely.
                            if (!string.IsNullOrEmpty(loop.De_preco1))
                            {
                                dePrecoOut1 = loop.De_preco1;
                                visibilidadeLabelDe_preco1 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco1 = false;
                            }

                            if (!string.IsNullOrEmpty(loop.De_preco2))
                            {
                                dePrecoOut2 = loop.De_preco2;
                                visibilidadeLabelDe_preco2 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco2 = false;
                            }


                            if (!string.IsNullOrEmpty(loop.Por_preco1))
                            {
                                visibilidadeColuna1 = true;
                            }
                            else
                            {
                                visibilidadeColuna1 = false;
                            }

                            if (!string.IsNullOrEmpty(loop.Por_preco2))
                            {
                                visibilidadeColuna2 = true;
                            }
                            else
                            {
                                visibilidadeColuna2 = false;
                            }

                            // A missing photo URL is replaced with the local placeholder image, so
                            // every row object gets a non-empty Foto.
                            if (!string.IsNullOrEmpty(loop.Foto1))
                            {
                                foto1Default = loop.Foto1;
                            }
                            else
                            {
                                foto1Default = "nophotoproduto.png";
                            }

                            if (!string.IsNullOrEmpty(loop.Foto2))
                            {
                                foto2Default = loop.Foto2;
                            }
                            else
                            {
                                foto2Default = "nophotoproduto.png";
                            }

                            // Only the exact string "0" hides the highlight. Any other value turns
                            // it on, including "1", null or "". For example, Destaque1 = null
                            // gives visibilidadeDestaqueFoto1 = true.
                            if (loop.Destaque1 == "0")
                            {
                                visibilidadeDestaqueFoto1 = false;
                            }

                            else
                            {
                                visibilidadeDestaqueFoto1 = true;
                            }

                            if (loop.Destaque2 == "0")
                            {
                                visibilidadeDestaqueFoto2 = false;
                            }

                            else
                            {
                                visibilidadeDestaqueFoto2 = true;
                            }

                            if (!string.IsNullOrEmpty(loop.Link1))
                            {
                                textbutton1 = "Comprar";
                            }
                            else
                            {
                                textbutton1 = "Adicionar na lista";
                            }

                            if (!string.IsNullOrEmpty(loop.Link2))
                            {
                                textbutton2 = "Comprar";
                            }

                            else
                            {
                                textbutton2 = "Adicionar na lista";
                            }

                            // Only the exact string "true" hides the cart button. Any other value,
                            // including null, shows it.
                            if (loop.Carrinho1 == "true")
                            {
                                VisivelBtnCarrinho1 = false;//esconder botao carrinho

                            }
                            else
                            {
                                VisivelBtnCarrinho1 = true;// mostra botao carrinho
                            }

                            if (loop.Carrinho2 == "true")
                            {
                                VisivelBtnCarrinho2 = false;//esconder botao carrinho
                            }

                            else
                            {
                                VisivelBtnCarrinho2 = true;// mostra botao carrinho
                            }



                            // The new row copies the server fields, substitutes the photo or
                            // placeholder and the computed flags, and always starts with unliked
                            // heart icons, gray share icons and a fixed button color, whatever the
                            // server sent.
                            ProdutosSearchEnc.Add(new ProdutoSearch
                            {
                                Id1 = loop.Id1,
                                Codigo1 = loop.Codigo1,
                                Nome1 = loop.Nome1,
                                De_preco1 = loop.De_preco1,
                                Por_preco1 = loop.Por_preco1,
                                Observacao1 = loop.Observacao1,
                                Data_Termino1 = loop.Data_Termino1,
                                Destaque1 = loop.Destaque1,
                                Destaque_foto1 = loop.Destaque_foto1,
                                Foto1 = foto1Default,
                                Compartilhar1 = loop.Compartilhar1,
                                Id2 = loop.Id2,
                                Codigo2 = loop.Codigo2,
                                Nome2 = loop.Nome2,
                                De_preco2 = loop.De_preco2,
                                Por_preco2 = loop.Por_preco2,
                                Observacao2 = loop.Observacao2,
                                Data_Termino2 = loop.Data_Termino2,
                                Destaque2 = loop.Destaque2,
                                Destaque_foto2 = loop.Destaque_foto2,
                                Foto2 = foto2Default,
                                Compartilhar2 = loop.Compartilhar2,
                                VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,
                                Coluna1Visivel = visibilidadeColuna1,
                                Coluna2Visivel = visibilidadeColuna2,
                                ImageLike = "heartunliked.svg",
                                ColorBackButton = "#88c06b",
                                LikeOne = "heartunliked.svg",
                                LikeSecond = "heartunliked.svg",
                                VisivelDestaqueFoto1 = visibilidadeDestaqueFoto1,
                                VisivelDestaqueFoto2 = visibilidadeDestaqueFoto2,
                                ShareGray1 = "shareGray.svg",
                                ShareGray2 = "shareGray.svg",
                                Quantidade_Carrinho1 = loop.Quantidade_Carrinho1,
                                Quantidade_Carrinho2 = loop.Quantidade_Carrinho2,
                                Carrinho1 = loop.Carrinho1,
                                Carrinho2 = loop.Carrinho2,
                                VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                VisivelBtnCarrinho2 = VisivelBtnCarrinho2
                            });
                        }
                    }
                    else
                    {
                        // Count "0": the collection is replaced with an empty one and the
                        // not-found message is made visible.
                        ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();
                        SemProduto = "Produto(s) não localizados tente novamente!";
                        Visivel = true;
                    }
                }

            }

            IsRefreshing = false;
        }

        /// <summary>
        /// Mapping real data to a view model
        /// </summary>
        /// <returns></returns>
        private IEnumerable<ProdutoSearch> ToProdutoSearchItemViewModel()
        {

            // Projects ProdutosSearchList into fresh rows with every visibility flag forced to
            // true and no placeholder photos. Enumerable.Select throws at once if
            // ProdutosSearchList is null.
            return ProdutosSearchList.Select(l => new ProdutoSearch
            {
                Id1 = l.Id1,
                Codigo1 = l.Codigo1,
                Nome1 = l.Nome1,
                De_preco1 = l.De_preco1,
                Por_preco1 = l.Por_preco1,
                Observacao1 = l.Observacao1,
                Foto1 = l.Foto1,
                Id2 = l.Id2,
                Codigo2 = l.Codigo2,
                Nome2 = l.Nome2,
                De_preco2 = l.De_preco2,
                Por_preco2 = l.Por_preco2,
                Observacao2 = l.Observacao2,
                Foto2 = l.Foto1,
                VisibilidadeDePreco1 = true,
                VisibilidadeDePreco2 = true,
                Coluna1Visivel = true,
                Coluna2Visivel = true
            });
        }
        /// <summary>
        /// refresh command
        /// </summary>
        private async void LoadProductRefreshing()
        {
            // Reloads the unfiltered list with an empty word, the same call InitializeAsync makes.
            var idencarte = Settings.IdEncarte;
            var idpesquisa = Settings.IdPesquisa;

            await this.LoadAllOffers(string.Empty);
        }

        private async void LikeTapped1(ProdutoSearch data)
        {
            // Sends a like for the first slot's Id with type "produto_encarte". The row's like
            // icon is not updated here.
            string offerId = data.Id1;
            string offerName = data.Nome1;
            var idCriptCad = Settings.IdCripCad;

            var retorno = await this._likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idCriptCad, offerId, "produto_encarte");
        }

        private async void ShareTapped1(ProdutoSearch data)
        {
            // Opens the system share sheet with the share text the server supplied for this slot.
            var mensagem = data.Compartilhar1;

            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
            {
                Text = mensagem,
            });
        }

        private async void LikeTapped2(ProdutoSearch data)
        {
            string offerId = data.Id2;
            string offerName = data.Nome2;


            var idCriptCad = Settings.IdCripCad;

            var retorno = await this._likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idCriptCad, offerId, "produto_encarte");
        }
        private async void ShareTapped2(ProdutoSearch data)
        {
            var mensagem = data.Compartilhar2;

            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
            {
                Text = mensagem,
            });
        }

        /// <summary>
        /// Always adds the product with quantity "1". Only the exact Message "true" counts as
        /// success and shows a toast; any other reply is written only to the console.
        /// </summary>
        private async void AddShopList1(ProdutoSearch data)
        {
            var codidoprod = data.Codigo1;
            var nameprod = data.Nome1;
            var initialquant = 1;
            var idcript = Settings.IdCripCad;
            var retorno = await this._shoppingCartService.AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idcript, codidoprod, nameprod, initialquant.ToString());

            if (retorno.Message == "true")
            {
                 _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + retorno.Message);
            }
        }

        private async void AddShopList2(ProdutoSearch data)
        {
            var codidoprod = data.Codigo2;
            var nameprod = data.Nome2;
            var initialquant = 1;
            var idcript = Settings.IdCripCad;
            var retorno = await this._shoppingCartService.AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", idcript, codidoprod, nameprod, initialquant.ToString());

            if (retorno.Message == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");
            }
            else
            {
                Console.WriteLine("Erro" + retorno.Message);
            }
        }

        private async void Diminuir1(ProdutoSearch data)
        {
            // A request is sent only when the loaded quantity is at least 1, so 3 is sent as 2 and
            // 1 as 0, while 0 sends nothing. The row's own quantity is not changed here, so
            // repeated taps keep deriving from the value last loaded.
            var cod = data.Codigo1;

            if (data.Quantidade_Carrinho1 >= 1)
            {
                var quamt = data.Quantidade_Carrinho1 - 1;
                var idcript = Settings.IdCripCad;
                var retorno = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, cod.ToString(), quamt.ToString());

                if (retorno.Message == "true")
                {
                    // On success the server's Retorno text is toasted for 2 seconds. A failed
                    // reply shows nothing.
                    Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));

                    return;
                }
            }
        }

        /// <summary>
        /// Sends the loaded quantity plus one with no upper limit, so 2 is sent as 3. The server's
        /// Retorno text is toasted whether or not the update succeeded.
        /// </summary>
        private async void Aumentar1(ProdutoSearch data)
        {
            var cod = data.Codigo1;
            var quamt = data.Quantidade_Carrinho1 + 1;
            var idcript = Settings.IdCripCad;
            var retorno = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, cod.ToString(), quamt.ToString());

            if (retorno.Message == "true")
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));
                return;
            }

            else
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));
            }

        }

        /// <summary>
        /// Same rule as Diminuir1, applied to the second slot's code and quantity.
        /// </summary>
        private async void Diminuir2(ProdutoSearch data)

        {
            var cod = data.Codigo2;

            if (data.Quantidade_Carrinho2 >= 1)
            {
                var quamt = data.Quantidade_Carrinho2 - 1;
                var idcript = Settings.IdCripCad;
                var retorno = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, cod.ToString(), quamt.ToString());

                if (retorno.Message == "true")
                {
                    Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));

                    return;
                }
            }
        }

        /// <summary>
        /// Same rule as Aumentar1, applied to the second slot's code and quantity.
        /// </summary>
        private async void Aumentar2(ProdutoSearch data)
        {
            var cod = data.Codigo2;
            var quamt = data.Quantidade_Carrinho2 + 1;
            var idcript = Settings.IdCripCad;
            var retorno = await _shoppingCartService.AtualizarItemListaCompras(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, cod.ToString(), quamt.ToString());

            if (retorno.Message == "true")
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));
                return;
            }

            else
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(2));
            }
        }

        /// <summary>
        /// Opens the shopping cart screen.
        /// </summary>
        private async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShoppingCartViewModel>();
        }

        /// <summary>
        /// Routes on the type string bound by the view. "clubes" and "clube" both open
        /// ClubsAllViewModel, and "encartes" and "encarte" both open EncartesViewModel; BannerValue
        /// is read but not passed to either. The navigation tasks are not awaited. "radar" and any
        /// unknown type do nothing.
        /// </summary>
        private void BannerTapped(string bannerTipo)
        {
            switch (bannerTipo)
            {
                case "clubes":
                    var ida = BannerValue;
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "clube":
                    var value = BannerValue;
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "link":
                    // Opens BannerValue in the system browser. The Uri constructor throws if the
                    // value is not a valid absolute URI.
                    Device.OpenUri(new Uri(BannerValue));
                    break;
                case "encartes":
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "encarte":
                    var valueone = BannerValue;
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
        #endregion
    }
}
