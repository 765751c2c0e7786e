/*
 * Backs the detail page for one Encarte. InitializeAsync takes the Encarte passed in by navigation
 * and stores its Id in GlobalVariablesClass.idEncarte. LoadProducts then fetches that Encarte's
 * products from the server, sets the banner properties and rebuilds ProdutosSearchEnc for binding.
 * Each ProdutoSearch row holds two products side by side (members ending in 1 and 2), so most
 * commands come in pairs that act on one half of the tapped row. Like and add-to-list commands
 * write to the local shop-list repository, share commands open the platform share sheet, and
 * BannerTapped navigates using the banner state that the last load left behind.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.Services.Encartes;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.Linq;
using static Prilarex.Models.SearchClass;
using Xamarin.Forms;
using Prilarex.ViewModels.Base;
using Prilarex.Helpers;
using Prilarex.GlobalClasses;
using Prilarex.Sqlite.Models;
using Prilarex.Services.LikeService;
using Prilarex.Services.BaseChacheService;
using Rg.Plugins.Popup.Services;
#pragma warning disable 1998

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the Encarte detail page; it uses the connection, navigation and dialog
    /// services passed to ViewModelBase, plus the product-list and like services injected here.
    /// </summary>
    public class EncartesDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Only LoadProducts calls this service, to fetch the product rows of an Encarte.
        /// </summary>
        private readonly IEncartesDetail _encartesDetailService;
        /// <summary>
        /// LikeTapped1 and LikeTapped2 use this service to post a like before adding the product to
        /// the shop list.
        /// </summary>
        private readonly ILike _likeService;

        private Encarte _encarteSelected;
        private ObservableCollection<ProdutoSearch> produtosSearch;

        /// <summary>
        /// Raw rows from the last successful response that had an Encarte id; the main loop in
        /// LoadProducts copies them into ProdutosSearchEnc, and ToProdutoSearchItemViewModel
        /// projects from them.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }
              

        private bool isRefreshing;
        
        public string nameOf;
        public string codigo;   

        /// <summary>
        /// Set inside the LoadProducts loop only when a row has a non-empty "de" price, and never
        /// cleared, so after the loop each one holds the last such price seen.
        /// </summary>
        public string dePrecoOut1;
        public string dePrecoOut2;

        /// <summary>
        /// Per-row working flags that LoadProducts recomputes for every row before copying them
        /// into the new ProdutoSearch; after the loop they describe only the last row.
        /// </summary>
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;

        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;

        private bool isVisivel;
        private bool isVisivelBanner;
        private string filter;
        private string semproduto;
        /// <summary>
        /// LoadProducts reads the global flag of the same name in GlobalVariablesClass, not this
        /// field.
        /// </summary>
        public bool pesquisaSearchOuVoz;
        /// <summary>
        /// LoadProducts sets this to the Encarte id when the global search flag is not true.
        /// </summary>
        public string tipoStringDado;

        /// <summary>
        /// Banner state from the last response. The view shows Banner as the image, and
        /// BannerTapped reads BannerValue as the target of a "link" banner.
        /// </summary>
        private string banner;
        private string bannerid;
        private string bannervalue;

        
        /// <summary>
        /// Photo resolved for each half of the current row; it falls back to the bundled
        /// placeholder image when the server sends none.
        /// </summary>
        public string foto1Default;        
        public string foto2Default;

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

        /// <summary>
        /// Backing fields for the two search-bar visibility properties; the constructor turns on at
        /// most one of them, according to the platform.
        /// </summary>
        public bool _searchAndVisibility;
        public bool _searchiOSVisibility;

        private bool _visiveldestaquefoto1;
        private bool _visiveldestaquefoto2;

        public string _likeOne;
        public string _likeSecond;

        private string _shareGray1;
        private string _shareGray2;

        private string _buttonAddChangeText1;
        private string _buttonAddChangeText2;


        public string LikeOne
        {
            get => _likeOne;
            set => SetValue(ref _likeOne, value);
        }
        public string LikeSecond
        {
            get => _likeSecond;
            set => SetValue(ref _likeSecond, value);
        }

        /// <summary>
        /// Caption worked out for each row in LoadProducts: a buy caption when that half has a
        /// Link, otherwise an add-to-list caption.
        /// </summary>
        public string textbutton1;
        public string textbutton2;
             
        /// <summary>
        /// Per-row highlight flags; only the exact string "0" gives false, and any other Destaque
        /// value, including null or empty, gives true.
        /// </summary>
        public bool visibilidadeDestaqueFoto1;
        public bool visibilidadeDestaqueFoto2;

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
        /// Set by InitializeAsync from the navigation parameter.
        /// </summary>
        public Encarte EncarteIdSelected
        {
            get => _encarteSelected;
            set => SetValue(ref _encarteSelected, value);
        }

        /// <summary>
        /// Message for the case where the server reports success with a count of "0"; LoadProducts
        /// raises Visivel at the same time.
        /// </summary>
        public string SemProduto
        {
            get => semproduto;
            set => SetValue(ref semproduto, value);
        }

        /// <summary>
        /// True while LoadProducts runs, so the bound refresh indicator stops on every exit path,
        /// including the no-connection return.
        /// </summary>
        public bool IsRefreshing
        {
            get => isRefreshing;

            set => SetValue(ref isRefreshing, value);
        }

       


        public bool Visivel
        {
            get => isVisivel;
            set => SetValue(ref isVisivel, value);
        }
        public bool BannerVisibility
        {
            get => isVisivelBanner;
            set => SetValue(ref isVisivelBanner, value);
        }

        public string Filter
        {
            get => filter;
            set => SetValue(ref filter, value);
        }

        public bool SearchAndVisibility
        {
            get => _searchAndVisibility;
            set => SetValue(ref _searchAndVisibility, value);
        }

        public bool SearchiOSVisibility
        {
            get => _searchiOSVisibility;
            set => SetValue(ref _searchiOSVisibility, value);
        }

        /// <summary>
        /// LoadProducts assigns a new instance on each load instead of clearing this one, so the
        /// setter raises a change notification and the view rebinds.
        /// </summary>
        public ObservableCollection<ProdutoSearch> ProdutosSearchEnc {
            get => produtosSearch;
            set => SetValue(ref produtosSearch, value);
        }

        /// <summary>
        /// Expression-bodied, so a new RelayCommand is built each time the property is read; it
        /// reloads the current Encarte.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(LoadProductRefreshing);

        /// <summary>
        /// Paired commands: the 1 variant acts on the first product of the row passed as the
        /// parameter, and the 2 variant acts on the second.
        /// </summary>
        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearch>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearch>(LikeTapped2);

        public ICommand ShareCommand1 => new RelayCommand<ProdutoSearch>(ShareTapped1);
        public ICommand ShareCommand2 => new RelayCommand<ProdutoSearch>(ShareTapped2);

        /// <summary>
        /// The view supplies the banner type string as the command parameter.
        /// </summary>
        public ICommand BannerCommand => new RelayCommand<string>(BannerTapped);
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearch>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearch>(AddShopList2);
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        /// <summary>
        /// Constructor
        /// </summary>
        public EncartesDetailViewModel(
            IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, 
            IEncartesDetail encartesDetailService, ILike likeService) : base(connectionService, navigationService, dialogService)
        {

            _encartesDetailService = encartesDetailService;
            _likeService = likeService;

            // Both search bars start hidden; the switch below turns on only the one for the
            // running platform, and any other platform leaves both off.
            SearchAndVisibility = false;
            SearchiOSVisibility = false;

            SemProduto = string.Empty;

            // The banner starts visible; LoadProducts hides it when the response has no banner
            // photo.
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

        /// <summary>
        /// Expects an Encarte as data, and the cast throws for any other type. The id goes into a
        /// global so that RefreshCommand reloads the same Encarte later.
        /// </summary>
        public override async Task InitializeAsync(object data)
        {
            
            EncarteIdSelected = (Encarte)data;    
            GlobalVariablesClass.idEncarte = EncarteIdSelected.Id;
            // An empty search word means the products are not filtered.
            await LoadProducts(GlobalVariablesClass.idEncarte, string.Empty);
            
            
        }

        /// <summary>
        /// Loads the products of Encarte idEnc, filtered by word. It checks connectivity, posts to
        /// the product endpoint, updates the banner, then rebuilds ProdutosSearchEnc when the
        /// server reports success. For example, Message "true", Count "3" and a non-empty idEnc
        /// produce three new rows built from response.Result.
        /// </summary>
        private async Task LoadProducts(string idEnc, string word)
        {
            IsRefreshing = true;

            string nameOfComplete = EncarteIdSelected.Nome;
            string idcript = Settings.IdCripCad;
            
            // With no connection it shows a toast for ten seconds and returns, so the existing
            // rows and banner stay as they were.
            var connResult = await _connectionService.CheckConnection();

            if (!connResult.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));

                IsRefreshing = false;
                return;
            }

            // The request sends the stored user key Settings.IdCripCad together with the Encarte
            // id and the search word.
            var response = await _encartesDetailService.GetListSearchEnc(GlobalVariablesClass.urlPrilarex + "retorna_produtos_encarte", idcript, idEnc, word);
            
            string _success = response.Message;            
            string _count = response.Count;

            BannerData bannerData = (BannerData)response.Banner;

            // The banner is shown only when it has a photo; a missing banner or an empty Foto
            // clears all three banner fields and hides it, so a stale banner is never left behind.
            if (bannerData != null)
            {
                if(!string.IsNullOrEmpty(bannerData.Foto))
                {
                    BannerVisibility = true;

                    BannerId = bannerData.Tipo;
                    BannerValue = bannerData.Valor;
                    Banner = bannerData.Foto;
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

            // Message and Count arrive as strings. Only the literal "true" counts as success, and
            // only exactly "0" counts as empty; any other message leaves the list unchanged and
            // just ends the refresh.
            if (_success == "true")
            {
                if (_count != "0")
                {                                
                    // With no Encarte id, the list is rebuilt from the ProdutosSearchList kept
                    // from an earlier load, not from this response.
                    if (string.IsNullOrEmpty(idEnc))
                    {
                        ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>(ToProdutoSearchItemViewModel());
                    }
                    else
                    {
                        ProdutosSearchList = (List<ProdutoSearch>)response.Result;

                        if (GlobalVariablesClass.pesquisaSearchOuVoz == true)
                        {
                            if (!string.IsNullOrEmpty(string.Empty))
                            {
                                tipoStringDado = string.Empty;
                                GlobalVariablesClass.pesquisaSearchOuVoz = false;
                            }
                        }
                        else
                        {
                            // With the global search flag off, the Encarte id is recorded in
                            // tipoStringDado.
                            if (!string.IsNullOrEmpty(idEnc))
                            {
                                tipoStringDado = idEnc;
                            }
                        }

                        // A fresh collection is assigned before it is filled, so the page swaps to
                        // it once and then receives one add notification per row.
                        ProdutosSearchEnc = new ObservableCollection<ProdutoSearch>();

                        foreach (var item in ProdutosSearchList)
                        {
                            // Each half of the row is worked out separately. The old-price label
                            // shows only when De_preco is non-empty, and the column shows only
                            // when Por_preco is non-empty. For example, De_preco1 "" and
                            // Por_preco1 "9,99" give VisibilidadeDePreco1 false and Coluna1Visivel
                            // true.
                            if (!string.IsNullOrEmpty(item.De_preco1))
                            {
                                dePrecoOut1 = item.De_preco1;
                                visibilidadeLabelDe_preco1 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco1 = false;
                            }

                            if (!string.IsNullOrEmpty(item.De_preco2))
                            {
                                dePrecoOut2 = item.De_preco2;
                                visibilidadeLabelDe_preco2 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco2 = false;
                            }

                            if (!string.IsNullOrEmpty(item.Por_preco1))
                            {
                                visibilidadeColuna1 = true;
                            }
                            else
                            {
                                visibilidadeColuna1 = false;
                            }

                            if (!string.IsNullOrEmpty(item.Por_preco2))
                            {
                                visibilidadeColuna2 = true;
                            }
                            else
                            {
                                visibilidadeColuna2 = false;
                            }

                            // A missing photo URL is replaced by the bundled placeholder image, so
                            // the image cell never binds an empty source.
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
                            
                            // A product with a Link gets a buy caption, and one without gets an
                            // add-to-list caption.
                            if (!string.IsNullOrEmpty(item.Link1))
                            {
                                textbutton1 = "Comprar";
                            }
                            else
                            {
                                textbutton1 = "Adicionar na lista";
                            }

                            if (!string.IsNullOrEmpty(item.Link2))
                            {
                                textbutton2 = "Comprar";
                            }
                            else
                            {
                                textbutton2 = "Adicionar na lista";
                            }

                            // Only "0" turns the highlight off.
                            if (item.Destaque1 == "0")
                            {
                                visibilidadeDestaqueFoto1 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto1 = true;
                            }

                            if (item.Destaque2 == "0")
                            {
                                visibilidadeDestaqueFoto2 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto2 = true;
                            }
                            
                            // Copies the server row but substitutes the resolved photos and flags.
                            // It also resets the like and share icons to their unliked, grey
                            // defaults, so every reload shows all products as unliked.
                            ProdutosSearchEnc.Add(new ProdutoSearch()
                            {
                                Id1 = item.Id1,
                                Codigo1 = item.Codigo1,
                                Nome1 = item.Nome1,
                                De_preco1 = item.De_preco1,
                                Por_preco1 = item.Por_preco1,
                                Observacao1 = item.Observacao1,
                                Destaque1 = item.Destaque1,
                                Destaque_foto1 = item.Destaque_foto1,
                                Foto1 = foto1Default,
                                Link1 = item.Link1,
                                Compartilhar1 = item.Compartilhar1,
                                Id2 = item.Id2,
                                Codigo2 = item.Codigo2,
                                Nome2 = item.Nome2,
                                De_preco2 = item.De_preco2,
                                Por_preco2 = item.Por_preco2,
                                Observacao2 = item.Observacao2,
                                Destaque2 = item.Destaque2,
                                Destaque_foto2 = item.Destaque_foto2,
                                Foto2 = foto2Default,
                                Link2 = item.Link2,
                                Compartilhar2 = item.Compartilhar2,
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
                                VisivelDestaqueFoto2 = visibilidadeDestaqueFoto2
                                
                            });
                        }                      
                     }
                }
                else
                {
                    // Reached only when the message is "true" and the count is exactly "0";
                    // ProdutosSearchEnc keeps whatever it held before.
                    SemProduto = "Produto(s) não localizados tente novamente!";
                    Visivel = true;
                }
            }            
            // Reached on every path after the connectivity check passes, whether or not the server
            // reported success.
            IsRefreshing = false;
        }


        /// <summary>
        /// Projects ProdutosSearchList into new items with every price and column flag forced to
        /// true. It skips the placeholder-photo, highlight and icon handling of the main loop. The
        /// LINQ query is deferred and runs when the ObservableCollection constructor enumerates it.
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
                Observacao1 = l.Observacao1,
                Foto1 = l.Foto1,
                Link1 = l.Link1,
                Compartilhar1 = l.Compartilhar1,
                Id2 = l.Id2,
                Codigo2 = l.Codigo2,
                Nome2 = l.Nome2,
                De_preco2 = l.De_preco2,
                Por_preco2 = l.Por_preco2,
                Observacao2 = l.Observacao2,
                Foto2 = l.Foto2,
                Link2 = l.Link2,
                Compartilhar2 = l.Compartilhar2,
                VisibilidadeDePreco1 = true,
                VisibilidadeDePreco2 = true,
                Coluna1Visivel = true,
                Coluna2Visivel = true
            });
        }
        
        /// <summary>
        /// Handler for RefreshCommand; it reloads the Encarte id held in the global with an empty
        /// word, so a search word does not carry over to a refresh.
        /// </summary>
        private async void LoadProductRefreshing()
        {
            string idencarte = Settings.IdEncarte;
            string word = Settings.IdPesquisa;

            await LoadProducts(GlobalVariablesClass.idEncarte, string.Empty);
        }
        /// <summary>
        /// Posts a like for the first product, then also adds that product to the local shop list
        /// with quantity "1" and shows the added toast. The list insert runs after the like call
        /// returns, whatever that call's result.
        /// </summary>
        private async void LikeTapped1(ProdutoSearch data)
        {
            string offerId = data.Id1;
            string offerName = data.Nome1;
            string idcript = Settings.IdCripCad;

            var resultResponse = await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idcript, offerId, "produto_encarte");

            // Same ListShop shape as in AddShopList1; Imagem_check starts as the empty-checkbox
            // icon, and the Foto1 stored here is the resolved or placeholder photo.
            var produto = new ListShop()
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1
            };

            await App.ShopRepository.AddNewProductAsync(produto);            
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }
        /// <summary>
        /// Opens the platform share sheet with the share text the server supplied for the first
        /// product.
        /// </summary>
        private async void ShareTapped1(ProdutoSearch data)
        {
            await Share.RequestAsync(new ShareTextRequest()
            {
                Text = data.Compartilhar1
            });
        }
        /// <summary>
        /// Mirror of LikeTapped1 for the second product of the row.
        /// </summary>
        private async void LikeTapped2(ProdutoSearch data)
        {
            string offerId = data.Id2;
            string offerName = data.Nome2;
            string idcript = Settings.IdCripCad;

            var resultResponse = await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", idcript, offerId, "produto_encarte");

            var produto = new ListShop()
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2
            };

            await App.ShopRepository.AddNewProductAsync(produto);

            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }
        /// <summary>
        /// Mirror of ShareTapped1 for the second product.
        /// </summary>
        private async void ShareTapped2(ProdutoSearch data)
        {
            await Share.RequestAsync(new ShareTextRequest()
            {
                Text = data.Compartilhar2
            });
        }

        /// <summary>
        /// Adds the first product to the local shop list without calling the server. Each tap
        /// inserts again, so whether repeated taps create duplicates depends on AddNewProductAsync.
        /// </summary>
        private async void AddShopList1(ProdutoSearch data)
        {
            var produto = new ListShop()
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1
            };
            await App.ShopRepository.AddNewProductAsync(produto);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }
        /// <summary>
        /// Mirror of AddShopList1 for the second product.
        /// </summary>
        private async void AddShopList2(ProdutoSearch data)
        {
            var produto = new ListShop()
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2
            };

            await App.ShopRepository.AddNewProductAsync(produto);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }
        /// <summary>
        /// Routes a banner tap by its type string; "radar" and any unknown type do nothing. For
        /// "link", BannerValue goes to new Uri, which throws UriFormatException on a relative or
        /// malformed value.
        /// </summary>
        private void BannerTapped(String bannerTipo)
        {
            switch (bannerTipo)
            {
                case "clubes":
                    string banner_clb = BannerValue;
                    // Navigation calls in this switch are not awaited, so the handler returns
                    // before the target page opens.
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "clube":
                    string banner_clbe = BannerValue;
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;                
                case "link":
                    Device.OpenUri(new System.Uri(BannerValue));
                    break;
                case "encartes":                   
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "encarte":
                    string banner_enc = BannerValue;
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
        /// Opens the shop-list page directly, with no navigation parameter.
        /// </summary>
        private async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }
      }
}
