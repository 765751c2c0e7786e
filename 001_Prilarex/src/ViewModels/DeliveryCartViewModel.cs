/*
 * Shows a delivery cart filled with two hard-coded products, with the subtotal, a zero delivery
 * fee and the total all kept as "R$" text. The constructor creates the collection, subscribes to
 * the "RefreshLista" message and loads the products. Refresh and "new list" both clear the
 * collection and load the same two products again. Removing a product asks for confirmation and
 * then sums the totals again. Ticking a product swaps its checkbox image and puts it back in its
 * row, and the tick, increase and decrease handlers build a ListShop record from the tapped
 * product; other commands open the shop list or delivery options pages.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using static Prilarex.Models.ProductsListCart;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.ShopList;
using Prilarex.Sqlite.Models;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using FFImageLoading.Forms;
using GalaSoft.MvvmLight.Command;
using ImageCircle.Forms.Plugin.Abstractions;
using Plugin.DeviceInfo;
using Plugin.Geolocator;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the delivery cart page; it fills the cart with two fixed sample products and
    /// sums their totals rather than reading stored data.
    /// </summary>
    public class DeliveryCartViewModel : ViewModelBase
    {

        #region fields

        private readonly IConnectionService connection;
        private BaseService baseService;
        private ObservableCollection<ListShop> listaShop;
        private IShopList _shopListService;
        private IConnectionService connectionService;
        private bool lineCheck;
        private bool lineCheck2;

        private ICommand tapCommand;
        public PopUpListShop _popup;

        /// <summary>
        /// isVisivel is the backing field of all six visibility properties below, so setting any
        /// one of them changes what every other one returns.
        /// </summary>
        private bool isVisivel = false;
        public int tapCount = 0;
        /// <summary>
        /// check keeps the image name Marcar chose last and is read again on the next call, so a
        /// product with an unknown image name takes the box chosen for the previous product.
        /// </summary>
        public string check;

        private bool isRefreshing;
        private string semproduto;
        private string total;
        private string count;
        private string _quantidade;

        private string _imgCheck;
        private string _valueCheck;

        private int _marcado;

        public string foto1Default;
        public string foto2Default;

        /// <summary>
        /// These three public fields back Subtotal, Total and Shippingtax; writing them directly
        /// skips the SetValue call in the property setters.
        /// </summary>
        public string _subtotal;
        public string _total;
        public string _shippingtax;

        #endregion fields

        #region props

        private ObservableCollection<DeliveryCartProduct> _cartListProducts;

        public string Subtotal
        {
            get => _subtotal;
            set => SetValue(ref _subtotal, value);
        }

        public string Total
        {
            get => _total;
            set => SetValue(ref _total, value);
        }

        public string Shippingtax
        {
            get => _shippingtax;
            set => SetValue(ref _shippingtax, value);
        }

        public ObservableCollection<DeliveryCartProduct> CartListProducts
        {
            get => _cartListProducts;
            set => SetValue(ref _cartListProducts, value);
        }

        public int Marcado
        {
            get => _marcado;
            set => SetValue(ref _marcado, value);
        }

        public bool Visivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public bool CountVisivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public bool TitleCountVisivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public bool GridHeaderVisivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public bool ImagemStackVisivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public bool ImagemVisivel
        {
            get => isVisivel;
            set { SetValue(ref isVisivel, value); }
        }

        public string Imagem_check
        {
            get => _imgCheck;
            set => SetValue(ref _imgCheck, value);
        }

        public string ValueCheck
        {
            get => _valueCheck;
            set => SetValue(ref _valueCheck, value);
        }

        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                SetValue(ref isRefreshing, value);
            }
        }

        public string SemProduto
        {
            get
            {
                return semproduto;
            }
            set
            {
                SetValue(ref semproduto, value);
            }
        }

        /// <summary>
        /// Count stores its text in the total field, not in count, and is set from the number of
        /// cart rows, e.g. "2" after a load.
        /// </summary>
        public string Count
        {
            get
            {
                return total;
            }
            set
            {
                SetValue(ref total, value);
            }
        }

        public string Quantidade
        {
            get => _quantidade;
            set => SetValue(ref _quantidade, value);
        }

        /// <summary>
        /// Each of these expression-bodied getters creates a new RelayCommand every time it is
        /// read, bound to the method named in it.
        /// </summary>
        public ICommand MarcarProduto => new RelayCommand<DeliveryCartProduct>(Marcar);
        public ICommand TapCommand => tapCommand;
        public ICommand Diminuir => new RelayCommand<DeliveryCartProduct>(Decrease);
        public ICommand Aumentar => new RelayCommand<DeliveryCartProduct>(Increase);
        public ICommand ExcluirProdutoLista => new RelayCommand<string>(ExcluirProdutosListas);
        public ICommand RefreshCommand => new RelayCommand(RefreshListaCompras);
        public ICommand OpenPopUp => new RelayCommand(OpenPopLista);

        public ICommand ExcluirListaCommand => new RelayCommand(ExcluirListaCompras);

        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        public ICommand DeliveryOptionsCommand => new RelayCommand(DeliveryOptionsPage);


        #endregion props

        public DeliveryCartViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService) : base(connectionService, navigationService, dialogService)
        {
            // The collection must exist before LoadListShop runs, since that method adds to it
            // without a null check.
            CartListProducts = new ObservableCollection<DeliveryCartProduct>();

            // The "RefreshLista" message hides the view and reloads the list as a pull-to-refresh
            // does.
            MessagingCenter.Subscribe<object>(this, "RefreshLista", (sender) =>
            {
                Visivel = false;
                RefreshListaCompras();
            });

            // LoadListShop has no await, so the products and totals are already set when the
            // constructor returns.
            LoadListShop();
        }

        void RefreshListaCompras()
        {
            // Clearing first matters because LoadListShop only appends; without it, one refresh
            // would leave four rows and a subtotal of "R$ 51,96".
            if (CartListProducts != null)
            {
                CartListProducts.Clear();
            }

            LoadListShop();
        }

        /// <summary>
        /// Appends the sample products and sets the totals; it does not clear the list, so
        /// callers that want a fresh list must clear it first.
        /// </summary>
        private async void LoadListShop()
        {
            // The body has no await, so it runs to the end within the call and IsRefreshing is
            // true only while the rows are added and summed.
            IsRefreshing = true;

            CartListProducts.Add(new DeliveryCartProduct { Nome = "Vinho Chileno", Id = "1", Foto = "nophotoproduto", Quantidade = 1, Codigo = "10000", PriceProduct = "R$ 12,99", Imagem_check = "checkboxvazioverde.svg" });
            CartListProducts.Add(new DeliveryCartProduct { Nome = "Vinho Montes Reserva Malbec", Id = "2", Foto = "nophotoproduto", Quantidade = 1, Codigo = "1009", PriceProduct = "R$ 12,99", Imagem_check = "checkboxvazioverde.svg" });

            // Count follows the list size.
            Count = CartListProducts.Count.ToString();

            SumTotals();

            IsRefreshing = false;
        }

        /// <summary>
        /// The totals follow the products in the cart: each price times its quantity, e.g. two
        /// items of one at "R$ 12,99" make "R$ 25,98"; there is no delivery fee.
        /// </summary>
        private void SumTotals()
        {
            var culture = new CultureInfo("pt-BR");
            // Parsing uses pt-BR, where the comma is the decimal separator: "R$ 12,99" loses its
            // prefix, becomes 12.99 and is multiplied by Quantidade. A price written in any other
            // form, such as with no space after "R$", makes decimal.Parse throw FormatException.
            var subtotal = CartListProducts.Sum(p => decimal.Parse(p.PriceProduct.Replace("R$ ", ""), culture) * p.Quantidade);
            // N2 in pt-BR groups thousands with a dot and keeps two decimals, e.g. 1234.5 becomes
            // "R$ 1.234,50"; an empty cart sums to 0 and gives "R$ 0,00".
            Subtotal = "R$ " + subtotal.ToString("N2", culture);
            Shippingtax = "R$ 0,00";
            // Total takes the Subtotal text as it is; Shippingtax is not added into it.
            Total = Subtotal;
        }

        /// <summary>
        /// Opens the ShopListViewModel page through the navigation service; nothing from the cart
        /// is passed along.
        /// </summary>
        private async void OpenPopLista()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }

        private async void DeliveryOptionsPage()
        {
           await _navigationService.NavigateToAsync<DeliveryOptionsViewModel>();
        }

        /// <summary>
        /// Does nothing for a null or empty id; after the user confirms it takes the product out
        /// of the cart, sums the totals again and shows a five-second toast.
        /// </summary>
        private async void ExcluirProdutosListas(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                if (await Application.Current.MainPage.DisplayAlert("Confirmar", "Você deseja realmente remover este produto da sua lista de compras? ", "Sim", "Não"))
                {
                    // First needs a product with this id in the cart; if none matches, it throws
                    // InvalidOperationException.
                    CartListProducts.Remove(CartListProducts.First(p => p.Id == id));
                    SumTotals();
                    UserDialogs.Instance.Toast("Produto(s) da lista deletada com Sucesso!", TimeSpan.FromSeconds(5));
                }
            }
        }

        private async void Marcar(DeliveryCartProduct produto)
        {
            // int.Parse turns the string Id into the ListShop ID; the Ids "1" and "2" parse, while
            // a non-numeric Id throws FormatException before the box changes.
            var selection = int.Parse(produto.Id);

            // The second test runs after the first, but the first does not change
            // produto.Imagem_check, so exactly one branch matches for either known image name. For any
            // other value, check keeps whatever it held before.
            if (produto.Imagem_check == "checkboxcheioverde.svg")
            {
                check = "checkboxvazioverde.svg";
            }

            if (produto.Imagem_check == "checkboxvazioverde.svg")
            {
                check = "checkboxcheioverde.svg";
            }

            produto.Imagem_check = check;

            //DELIVERY ---------------------------------------------------------

            ListShop list = new ListShop
            {
                ID = selection,
                Name = produto.Nome,
                Quantity = produto.Quantidade.ToString(),
                CodeNumber = produto.Codigo,
                Imagem_check = check,
                ProductImage = produto.Foto

            };

            //FIM DELIVERY ---------------------------------------------------------

            // The product is put back in its place, so its row shows the new box and the list
            // keeps its products once each.
            CartListProducts[CartListProducts.IndexOf(produto)] = produto;
        }

        /// <summary>
        /// Adds one to a copy of the quantity, e.g. 1 becomes 2, and puts it as text into a
        /// ListShop record with the product's other data; the product itself is not changed here.
        /// </summary>
        private async void Increase(DeliveryCartProduct produto)
        {
            var selection = int.Parse(produto.Id);
            var qtd_up = produto.Quantidade + 1;

            var imagem_up = produto.Foto;

            //DELIVERY ---------------------------------------------------------

            ListShop list = new ListShop
            {
                ID = selection,
                Name = produto.Nome,
                Quantity = qtd_up.ToString(),
                CodeNumber = produto.Codigo,
                Imagem_check = produto.Imagem_check,
                ProductImage = imagem_up
            };

            //FIM DELIVERY ---------------------------------------------------------
        }

        /// <summary>
        /// Lowers the quantity by one only when it is above one, so 1 is the floor: 3 gives a
        /// record holding "2", while 1 builds no record. The product itself is not changed here.
        /// </summary>
        private async void Decrease(DeliveryCartProduct produto)
        {
            var selection = int.Parse(produto.Id);

            var imagem_down = produto.Foto;

            if (produto.Quantidade > 1)
            {
                var qtd_down = produto.Quantidade - 1;

                //DELIVERY ---------------------------------------------------------

                ListShop list = new ListShop
                {
                    ID = selection,
                    Name = produto.Nome,
                    Quantity = qtd_down.ToString(),
                    CodeNumber = produto.Codigo,
                    Imagem_check = produto.Imagem_check,
                    ProductImage = imagem_down
                };

                //FIM DELIVERY ---------------------------------------------------------
            }
        }

        /// <summary>
        /// After confirmation it clears the cart and loads the same two products, so the new list
        /// again holds both of them at quantity 1.
        /// </summary>
        private async void ExcluirListaCompras()
        {
            if (await Application.Current.MainPage.DisplayAlert("", "Deseja criar uma nova lista e excluir sua lista atual?", "Sim", "Não"))
            {
                RefreshListaCompras();
            }
        }

        private async void GoToListShop()
        {

        }
    }
}
