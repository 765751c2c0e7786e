/*
 * Shows one club's products as rows, where each row holds two products side by side in column 1
 * and column 2, with an optional banner above them. InitializeAsync stores the club id in
 * GlobalVariablesClass.idClube and starts LoadProduct. LoadProduct checks the connection, asks
 * IClubeService for the club's products, and rebuilds ProdutosClubEnc, deriving per-column
 * visibility flags, fallback photos and cart-button state from each server row. The refresh
 * command reloads whatever club id that global holds at that moment, so other screens that write
 * it change what a refresh fetches. The like, shopping-list, banner, leave-club and search
 * commands act on a single row or on the global club id.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.Encarte;
using static Prilarex.Models.SearchClass;
using Prilarex.Services;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Clubes;
using Prilarex.Services.Delivery;
using Prilarex.Sqlite.Models;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class ClubProductsViewModel : ViewModelBase
    {
        private BaseService baseService;
        private readonly IClubeService _clubeService;
        private readonly IConnectionService connection;
        private readonly IShoppingCart _shoppingCartService;

        private ObservableCollection<ProdutoSearch> produtosSearch;

        private bool isRefreshing;
        private bool isVisivel;
        private string filter;
        private string semproduto;
        public bool pesquisaSearchOuVoz = false;
        public string tipoStringDado;

        public string nameOf;
        public string codigo;
        /// <summary>
        /// LoadProduct's loop rewrites these for each server row, so after a load they hold what
        /// the last row left. dePrecoOut1 and dePrecoOut2 are written only when a row has that
        /// price, so they keep the last non-empty one.
        /// </summary>
        public string dePrecoOut1;
        public string dePrecoOut2;
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;
        public string foto1Default;
        public string foto2Default;
        private string banner;
        private string bannerid;
        private string bannervalue;
        private bool isVisivelBanner;

        public bool _searchAndVisibility;
        public bool _searchiOSVisibility;
        /// <summary>
        /// LoadProduct reuses these as per-row scratch for the cart button state, so once a load
        /// finishes these bound properties reflect the last row in the list, not any single product
        /// on the page.
        /// </summary>
        private bool _visivelBtnCarrinho1;
        private bool _visivelBtnCarrinho2;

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
        /// Holds the raw rows of the last load that returned products; LoadProduct replaces it only
        /// in that case, so an empty or failed load leaves the previous rows here.
        /// </summary>
        public List<ProdutoSearch> ProdutosSearchList { get; set; }

        public bool SearchAndVisibility
        {
            get { return _searchAndVisibility; }
            set { SetValue(ref _searchAndVisibility, value); }
        }

        public bool SearchiOSVisibility
        {
            get { return _searchiOSVisibility; }
            set { SetValue(ref _searchiOSVisibility, value); }
        }

        public bool VisivelBtnCarrinho1
        {
            get { return _visivelBtnCarrinho1; }
            set { SetValue(ref _visivelBtnCarrinho1, value); }
        }

        public bool VisivelBtnCarrinho2
        {
            get { return _visivelBtnCarrinho2; }
            set { SetValue(ref _visivelBtnCarrinho2, value); }
        }

        /// <summary>
        /// Each read of a command property builds a new RelayCommand, and none has a can-execute
        /// check, so the bound control is always enabled.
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
            get
            {
                return new RelayCommand(GoToListShop);
            }
        }

        /// <summary>
        /// Only the search bar for the running platform is made visible; on any platform other than
        /// iOS or Android both flags stay false. BannerVisibility starts true and is corrected once
        /// LoadProduct sees whether the response carries a banner photo.
        /// </summary>
        public ClubProductsViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IClubeService clubeService, IShoppingCart shoppingCartService) : base(connectionService, navigationService, dialogService)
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

        /// <summary>
        /// data must be the club id; its ToString() is used, so a null data throws before anything
        /// loads. LoadProduct is async void and is not awaited, so this method returns as soon as
        /// the load has started, before any product is on screen.
        /// </summary>
        public override async Task InitializeAsync(object data)
        {
            var codigo = data;
            GlobalVariablesClass.idClube = codigo.ToString();

            LoadProduct(codigo.ToString());
        }

        /// <summary>
        /// Runs for both the first load and every refresh. IsRefreshing goes true at the start and
        /// back to false on the no-connection return, after a null response, and after any handled
        /// response. Mensagem "true" with Count other than "0" fills the rows; Mensagem other than
        /// "true", or Count "0", shows the not-found text through SemProduto and Visivel.
        /// </summary>
        private async void LoadProduct(string idClube)
        {
            IsRefreshing = true;
            GlobalVariablesClass.idClube = idClube;

            var checkingConnection = await _connectionService.CheckConnection();

            if (!checkingConnection.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(5));
                IsRefreshing = false;
                return;
            }
            else
            {
                // The request is sent with the registration token from Settings, not with
                // GlobalVariablesClass.id_criptGlobal, which ExitClub and the club list use.
                string tokenCad = Settings.IdCripCad;

                Response response = await _clubeService.GetListSearchClube(GlobalVariablesClass.urlPrilarex + "retorna_produtos_clube", tokenCad, idClube, string.Empty);
                if (response != null)
                {
                    string mensage = response.Mensagem;
                    string count = response.Count;

                    // A banner only counts when it has a non-empty Foto; otherwise all three
                    // banner values are cleared and the banner is hidden, so a banner from a
                    // previously opened club doesn't stay on screen.
                    BannerData bannerData = (BannerData)response.Banner;

                    if (bannerData != null && !string.IsNullOrEmpty(bannerData.Foto))
                    {
                        BannerId = bannerData.Tipo;
                        BannerValue = bannerData.Valor;
                        Banner = bannerData.Foto;
                        BannerVisibility = true;
                    }
                    else
                    {
                        Banner = string.Empty;
                        BannerId = string.Empty;
                        BannerValue = string.Empty;
                        BannerVisibility = false;
                    }

                    // A new load starts without the rows and the not-found message of the last one.
                    ProdutosClubEnc = new ObservableCollection<ProdutoSearch>();
                    Visivel = false;

                    // Mensagem and Count are compared as strings: Count "0" means no products,
                    // while any other text, including null or empty, takes the filling branch.
                    if (mensage == "true")
                    {
                        if (count != "0")
                        {
                            // With an empty club id the rows stay empty and no not-found message
                            // is shown, because the else branches below only cover Mensagem and
                            // Count.
                            if (!string.IsNullOrEmpty(idClube))
                            {
                                // The cast expects Result to be a List<ProdutoSearch>; that list
                                // is kept as is, while the page gets a fresh collection of copies
                                // built below.
                                ProdutosSearchList = (List<ProdutoSearch>)response.Result;

                                ProdutosClubEnc = new ObservableCollection<ProdutoSearch>();
                                foreach (var dados in ProdutosSearchList)
                                {
                                    // Each "de" price is shown only when present: a row with
                                    // De_preco1 "12,90" and De_preco2 empty gets
                                    // VisibilidadeDePreco1 true and VisibilidadeDePreco2 false.
                                    if (!string.IsNullOrEmpty(dados.De_preco1))
                                    {
                                        dePrecoOut1 = dados.De_preco1;
                                        visibilidadeLabelDe_preco1 = true;
                                    }
                                    else
                                    {
                                        visibilidadeLabelDe_preco1 = false;
                                    }
                                    if (!string.IsNullOrEmpty(dados.De_preco2))
                                    {
                                        dePrecoOut2 = dados.De_preco2;
                                        visibilidadeLabelDe_preco2 = true;
                                    }
                                    else
                                    {
                                        visibilidadeLabelDe_preco2 = false;
                                    }
                                    // A column is shown only when its Por_preco value is set, so a
                                    // row with Por_preco2 null gets Coluna2Visivel false and only
                                    // its first column shows.
                                    if (!string.IsNullOrEmpty(dados.Por_preco1))
                                    {
                                        visibilidadeColuna1 = true;
                                    }
                                    else
                                    {
                                        visibilidadeColuna1 = false;
                                    }
                                    if (!string.IsNullOrEmpty(dados.Por_preco2))
                                    {
                                        visibilidadeColuna2 = true;
                                    }
                                    else
                                    {
                                        visibilidadeColuna2 = false;
                                    }
                                    // A missing photo is replaced by the name
                                    // "nophotoproduto.png"; the row stores the substituted name,
                                    // not the server value, and AddShopList later saves that name.
                                    if (!string.IsNullOrEmpty(dados.Foto1))
                                    {
                                        foto1Default = dados.Foto1;
                                    }
                                    else
                                    {
                                        foto1Default = "nophotoproduto.png";
                                    }
                                    if (!string.IsNullOrEmpty(dados.Foto2))
                                    {
                                        foto2Default = dados.Foto2;
                                    }
                                    else
                                    {
                                        foto2Default = "nophotoproduto.png";
                                    }

                                    // The add-to-cart button is hidden only when Carrinho1 is
                                    // exactly "true": "true" gives VisivelBtnCarrinho1 false, and
                                    // any other value, including null, gives true.
                                    if (dados.Carrinho1 == "true")
                                    {
                                        VisivelBtnCarrinho1 = false;
                                    }
                                    else
                                    {
                                        VisivelBtnCarrinho1 = true;
                                    }

                                    if (dados.Carrinho2 == "true")
                                    {
                                        VisivelBtnCarrinho2 = false;
                                    }
                                    else
                                    {
                                        VisivelBtnCarrinho2 = true;
                                    }

                                    // Rows are copied field by field, and LikeOne and LikeSecond
                                    // always start as "heartunliked.svg" whatever the server row
                                    // holds; the like handlers below never change them.
                                    ProdutosClubEnc.Add(new ProdutoSearch()
                                    {
                                        Id1 = dados.Id1,
                                        Codigo1 = dados.Codigo1,
                                        Nome1 = dados.Nome1,
                                        De_preco1 = dados.De_preco1,
                                        Por_preco1 = dados.Por_preco1,
                                        Observacao1 = dados.Observacao1,
                                        Foto1 = foto1Default,
                                        Id2 = dados.Id2,
                                        Codigo2 = dados.Codigo2,
                                        Nome2 = dados.Nome2,
                                        De_preco2 = dados.De_preco2,
                                        Por_preco2 = dados.Por_preco2,
                                        Observacao2 = dados.Observacao2,
                                        Foto2 = foto2Default,
                                        VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                        VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,
                                        Coluna1Visivel = visibilidadeColuna1,
                                        Coluna2Visivel = visibilidadeColuna2,
                                        LikeOne = "heartunliked.svg",
                                        LikeSecond = "heartunliked.svg",
                                        Quantidade_Carrinho1 = dados.Quantidade_Carrinho1,
                                        Quantidade_Carrinho2 = dados.Quantidade_Carrinho2,
                                        Carrinho1 = dados.Carrinho1,
                                        Carrinho2 = dados.Carrinho2,
                                        VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                        VisivelBtnCarrinho2 = VisivelBtnCarrinho2,
                                    });
                                }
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
                    // A null response shows a modal alert and leaves the previous rows and banner
                    // in place, since nothing was cleared before this check.
                    await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                }
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// bannerTipo comes from the command parameter, not from BannerId. "link" hands BannerValue
        /// to Device.OpenUri, and new Uri throws for a value that is not an absolute URI. Paired
        /// spellings ("clube"/"clubes", "encarte"/"encartes") lead to the same page; "radar" and
        /// any unknown value do nothing. The navigation calls are not awaited.
        /// </summary>
        private void BannerTapped(string bannerTipo)
        {
            switch (bannerTipo)
            {
                case "link":
                    Device.OpenUri(new Uri(BannerValue));
                    break;
                case "clubes":
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "encartes":
                    _navigationService.NavigateToAsync<EncartesViewModel>();
                    break;
                case "encarte":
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
                case "clube":
                    _navigationService.NavigateToAsync<ClubsAllViewModel>();
                    break;
                case "lista_de_compras":
                    _navigationService.NavigateToAsync<ShopListViewModel>();
                    break;
            }
        }

        private async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }

        /// <summary>
        /// Reloads with the global club id rather than a value kept by this view model, so it
        /// fetches whichever club was last written to GlobalVariablesClass.idClube.
        /// </summary>
        private void LoadProductRefresh()
        {
            LoadProduct(GlobalVariablesClass.idClube);
        }

        /// <summary>
        /// Only records the current Filter text as an analytics event; the displayed rows are not
        /// filtered here.
        /// </summary>
        private void Search()
        {
            var attributes = new Dictionary<string, string> { { "Nome Pesquisa", Filter } };
            Analytics.TrackEvent("Pesquisado", attributes);
        }

        /// <summary>
        /// The club id is read before the dialog so the request uses the club that was open when
        /// the command ran. Only a response whose Mensagem is "true" counts as success.
        /// </summary>
        private async void ExitClub()
        {
            string idClubes = GlobalVariablesClass.idClube;
            bool confirmado = await Application.Current.MainPage.DisplayAlert("Confirmar", "Remover o Clube do seu Perfil? ", "Sim", "Não");
            if (confirmado == true)
            {
                // After a successful removal the user is taken to MainViewModel; on failure the
                // user stays on this page.
                var responseClubRepo = await _clubeService.RemoverClube(GlobalVariablesClass.urlPrilarex + "remover_do_clube", GlobalVariablesClass.id_criptGlobal, idClubes);
                if (responseClubRepo != null && responseClubRepo.Mensagem == "true")
                {
                    UserDialogs.Instance.Toast("Removido do Clube !", TimeSpan.FromSeconds(1));
                    await _navigationService.NavigateToAsync<MainViewModel>();
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Ops!", "Nao foi possivel Sair do Clube, por favor tente novamente", "OK");
                }
            }
        }

        /// <summary>
        /// Sends a like for the column 1 product with the type "produto_clube". The service result
        /// is ignored and LikeOne is not updated, so the heart icon stays as loaded. The analytics
        /// event is recorded only after the request completes. A null row throws on the first line.
        /// </summary>
        private async void LikeTapped1(ProdutoSearch dados)
        {
            var id = dados.Id1;

            var nomeLike = dados.Nome1;

            string tokenCad = Settings.IdCripCad;

            await _clubeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", tokenCad, id, "produto_clube");

            var attributes = new Dictionary<string, string> { { "Nome produto", nomeLike } };
            Analytics.TrackEvent("Like no Clube", attributes);
        }

        /// <summary>
        /// Same as LikeTapped1 but for the column 2 product, reading Id2 and Nome2.
        /// </summary>
        private async void LikeTapped2(ProdutoSearch dados)
        {
            var id = dados.Id2;

            var nomeLike = dados.Nome2;

            string tokenCad = Settings.IdCripCad;

            await _clubeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", tokenCad, id, "produto_clube");

            var attributes = new Dictionary<string, string> { { "Nome produto", nomeLike } };
            Analytics.TrackEvent("Like no Clube", attributes);
        }

        /// <summary>
        /// The entry is saved in the local shopping-list repository with quantity "1".
        /// </summary>
        private async void AddShopList1(ProdutoSearch data)
        {
            // Codigo1 becomes CodeNumber, and Foto1 holds either the server photo or the fallback
            // name set during load.
            var list = new ListShop()
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1,
            };

            await App.ShopRepository.AddNewProductAsync(list);
            // The toast appears only after the save has completed.
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Mirror of AddShopList1 for the column 2 product, reading Nome2, Codigo2 and Foto2.
        /// </summary>
        private async void AddShopList2(ProdutoSearch data)
        {
            var list = new ListShop()
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2,
            };

            await App.ShopRepository.AddNewProductAsync(list);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }
    }
}
