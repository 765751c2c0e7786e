/*
 * Backs a product delivery page: it builds a list of rows that each hold two products, narrows
 * them by search text and offers commands to refresh, like, add to cart and open the delivery
 * cart. InitializeAsync stores the club id passed as navigation data in
 * GlobalVariablesClass.idClube and starts LoadProduct. LoadProduct checks the connection, fills
 * ProductsDelivery with fixed rows and applies Filter. Refresh reads the stored id back, so it
 * repeats the last club loaded. The constructor chooses which search control is visible from the
 * running platform.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.SearchClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Clubes;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Rg.Plugins.Popup.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// The _connectionService, _navigationService and _dialogService used below are not declared
    /// here, so they come from ViewModelBase, which receives the services through this class's
    /// constructor.
    /// </summary>
    public class ProductsDeliveryViewModel : ViewModelBase
    {
        #region Servicos utilizado na tela
        BaseService baseService;

        private readonly IClubeService _clubeService;
        private readonly IConnectionService connection;
        #endregion

        /// <summary>
        /// Page-level captions, separate from the ButtonAddCart1 and ButtonAddCart2 values stored
        /// on each ProductsDelivery row; the add-to-cart handlers change these two.
        /// </summary>
        public string ButtonAddCart1
        {
            get { return _buttonAddCart1; }
            set { SetValue(ref _buttonAddCart1, value); }
        }

        public string ButtonAddCart2
        {
            get { return _buttonAddCart2; }
            set { SetValue(ref _buttonAddCart2, value); }
        }

        #region Objetos de trabalho
        private ObservableCollection<ProductsDelivery> produtosDelivery;
        private bool isRefreshing;
        private bool isVisivel;
        private string filter;
        private string semproduto;

        public bool BannerVisibility
        {
            get => isVisivelBanner;
            set { SetValue(ref isVisivelBanner, value); }

        }

        public string Banner
        {
            get => banner;
            set
            {
                SetValue(ref banner, value);

            }
        }

        public string BannerId
        {
            get => bannerid;
            set
            {
                SetValue(ref bannerid, value);

            }
        }
        public string BannerValue
        {
            get => bannervalue;
            set
            {
                SetValue(ref bannervalue, value);

            }
        }
        public string SemProduto
        {
            get { return semproduto; }
            set
            {
                SetValue(ref semproduto, value);
            }
        }


        /// <summary>
        /// Each element carries two products side by side. Members ending in 1 describe the first
        /// and members ending in 2 the second, and each column has its own visibility flags and
        /// like icon.
        /// </summary>
        public ObservableCollection<ProductsDelivery> ProductsDelivery
        {
            get => produtosDelivery;
            set { SetValue(ref produtosDelivery, value); }
        }
        public bool IsRefreshing
        {
            get => isRefreshing;
            set { SetValue(ref isRefreshing, value); }
        }
        public bool Visivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        /// <summary>
        /// The setter only stores the text; LoadProduct reads it on the next load or refresh.
        /// </summary>
        public string Filter
        {
            get => filter;
            set
            {
                SetValue(ref filter, value);

            }
        }
        public List<ProdutoSearch> ProdutosSearchList { get; set; }
        public bool pesquisaSearchOuVoz;
        public string tipoStringDado;
        public string nameOf;
        public string codigo;
        public string dePrecoOut1, dePrecoOut2;
        public bool visibilidadeLabelDe_preco1, visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1, visibilidadeColuna2;
        public string foto1Default, foto2Default;
        private string banner, bannerid, bannervalue;
        private bool isVisivelBanner;

        public bool _searchAndVisibility;
        public bool SearchAndVisibility
        {
            get => _searchAndVisibility;
            set { SetValue(ref _searchAndVisibility, value); }

        }

        public bool _searchiOSVisibility;
        public bool SearchiOSVisibility
        {
            get => _searchiOSVisibility;
            set { SetValue(ref _searchiOSVisibility, value); }

        }

        public string _buttonAddCart1, _buttonAddCart2;
        #endregion
        /// <summary>
        /// These getters are expression-bodied, so each read builds a new RelayCommand bound to the
        /// handler.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(LoadProductRefresh);
        public ICommand LikeCommand1 => new RelayCommand<ProductsDelivery>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProductsDelivery>(LikeTapped2);
        public ICommand AddShopListCommand1 => new RelayCommand<ProductsDelivery>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProductsDelivery>(AddShopList2);
        public ICommand GoToDeliveryCartCommand => new RelayCommand(DeliveryCartPage);

        /// <summary>
        /// Starts with an empty "no product" text, the list area and banner hidden, an empty search
        /// list and both search controls off until the platform check below.
        /// </summary>
        public ProductsDeliveryViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
                                  : base(connectionService, navigationService, dialogService)
        {
            baseService = new BaseService();
            SemProduto = "";
            Visivel = false;
            ProdutosSearchList = new List<ProdutoSearch>();

            #region AndroidAndiOS

            #region Iniciar imagens do search
            SearchAndVisibility = false;
            SearchiOSVisibility = false;
            #endregion

            BannerVisibility = false;

            // Only iOS and Android turn a search control on; any other platform leaves both
            // hidden.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    {
                        SearchiOSVisibility = true;
                        break;
                    }
                case Device.Android:
                    {
                        SearchAndVisibility = true;
                        break;
                    }
            }

            #endregion
        }

        /// <summary>
        /// data must not be null, since ToString is called on it. LoadProduct is async void and is
        /// not awaited, so this method finishes before the products are loaded.
        /// </summary>
        public override async Task InitializeAsync(object data)
        {
            GlobalVariablesClass.idClube = data.ToString();
            LoadProduct(data.ToString());
        }

        /// <summary>
        /// Sets the refresh flag, checks the connection, then replaces the list and filters it.
        /// Assigning the id again here keeps a refresh pointed at the same club.
        /// </summary>
        private async void LoadProduct(string idClube)
        {
            // Raised before the connection check so the refresh indicator covers the whole load,
            // including the wait for CheckConnection.
            IsRefreshing = true;
            GlobalVariablesClass.idClube = idClube;
            Response connectionResult = await _connectionService.CheckConnection();
            // Without a connection only a five-second toast is shown, and ProductsDelivery keeps
            // whatever it held before.
            if (!connectionResult.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(5));
            }
            else
            {
                string IdClient = Settings.IdCripCad;
                // A fresh collection replaces the old one instead of clearing it, so repeated
                // refreshes never stack duplicate rows.
                ProductsDelivery = new ObservableCollection<ProductsDelivery>();
                ProductsDelivery.Add(new ProductsDelivery()
                {
                    //Row 1
                    Id1 = "1",
                    Codigo1 = "323434", Nome1 = "Vinho Tinto",
                    De_preco1 = "R$ 12,99",
                    Por_preco1 = "R$ 12,00",
                    Observacao1 = "Limite de 5 por CPF",
                    Foto1 = "nophotoproduto",
                    //Row 2
                    Id2 = "2",
                    Codigo2 = "232323", Nome2 = "Cerveja Especial",
                    De_preco2 = "R$ 14,99",
                    Por_preco2 = "R$ 11,98",
                    Observacao2 = "Limite de 5 por CPF",
                    Foto2 = "nophotoproduto",
                    VisibilidadeDePreco1 = true,
                    VisibilidadeDePreco2 = true,
                    Coluna1Visivel = true,
                    Coluna2Visivel = true,
                    LikeOne = "heartunliked.svg",
                    LikeSecond = "heartunliked.svg",
                    ButtonAddCart1 = "Adicionar ao Carrinho",
                    ButtonAddCart2 = "Adicionar ao Carrinho",
                    ColorButtonAddCart1 = "#1D295F",
                    ColorButtonAddCart2 = "#1D295F",
                    TextColorButton1 = "White",
                    TextColorButton2 = "White"
                });

                // Filter example: "cerveja" keeps only the first row through Nome2 "Cerveja
                // Especial". "argent" keeps only this row through Nome2 "Vinho Argentino". "vinho"
                // matches Nome1 in both rows and keeps both. Case is ignored, and any match in
                // either column keeps the whole row.
                ProductsDelivery.Add(new ProductsDelivery()
                {
                    //Row 1
                    Id1 = "3",
                    Codigo1 = "323434", Nome1 = "Vinho Chileno",
                    De_preco1 = "R$ 24,99",
                    Por_preco1 = "R$ 13,94",
                    Observacao1 = "Limite de 5 por CPF",
                    Foto1 = "nophotoproduto",
                    //Row 2
                    Id2 = "4",
                    Codigo2 = "232323", Nome2 = "Vinho Argentino",
                    De_preco2 = "R$ 25,99",
                    Por_preco2 = "R$ 23,98",
                    Observacao2 = "Limite de 5 por CPF",
                    Foto2 = "nophotoproduto",
                    VisibilidadeDePreco1 = true,
                    VisibilidadeDePreco2 = true,
                    Coluna1Visivel = true,
                    Coluna2Visivel = true,
                    LikeOne = "heartunliked.svg",
                    LikeSecond = "heartunliked.svg",
                    ButtonAddCart1 = "Adicionar ao Carrinho",
                    ButtonAddCart2 = "Adicionar ao Carrinho",
                    ColorButtonAddCart1 = "#1D295F",
                    ColorButtonAddCart2 = "#1D295F",
                    TextColorButton1 = "White",
                    TextColorButton2 = "White"
                });
                // With a search typed, only the rows with a product whose name holds it stay.
                if (!string.IsNullOrEmpty(Filter))
                    ProductsDelivery = new ObservableCollection<ProductsDelivery>(ProductsDelivery.Where(p =>
                        p.Nome1.IndexOf(Filter, StringComparison.OrdinalIgnoreCase) >= 0 || p.Nome2.IndexOf(Filter, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            // Runs on both branches, so the indicator is cleared whether or not the connection
            // check succeeded.
            IsRefreshing = false;
        }

        #region Navegacao e refresh
        /// <summary>
        /// Opens the delivery cart page without passing any data.
        /// </summary>
        private async void DeliveryCartPage()
        {
            await _navigationService.NavigateToAsync<DeliveryCartViewModel>();
        }

        /// <summary>
        /// Reuses the club id stored by the last load rather than one held by this view model.
        /// </summary>
        private void LoadProductRefresh()
        {
            LoadProduct(GlobalVariablesClass.idClube);
        }

        /// <summary>
        /// Both like handlers only show the same toast; the tapped row is not read and its like
        /// icon is not changed here.
        /// </summary>
        private async void LikeTapped1(ProductsDelivery dados)
        {
            _dialogService.ShowToast("Gostei");
        }
        private async void LikeTapped2(ProductsDelivery dados)
        {
            _dialogService.ShowToast("Gostei");
        }

        /// <summary>
        /// Whichever column's command fires, both page-level captions switch to "already added"
        /// before the toast is shown; the passed row is not read.
        /// </summary>
        private async void AddShopList1(ProductsDelivery data)
        {
            ButtonAddCart1 = "Já Adicionado";
            ButtonAddCart2 = "Já Adicionado";
            _dialogService.ShowToast("Adicionado ao Carrinho");
        }
        private async void AddShopList2(ProductsDelivery data)
        {
            ButtonAddCart1 = "Já Adicionado";
            ButtonAddCart2 = "Já Adicionado";
            _dialogService.ShowToast("Adicionado ao Carrinho");
        }
        #endregion

    }
}
