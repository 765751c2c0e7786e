/*
 * Drives the delivery shopping-cart screen. It fetches the customer's shopping list from the
 * remote service and exposes it as ShopListProducts, with totals, a count and visibility flags. It
 * handles per-item check, quantity, weight and removal actions, and clearing of the whole list.
 * Every service call sends Settings.IdCripCad to an endpoint built on urlPrilarex.
 * LoadShoppingCart rebuilds every row, while the quantity and weight handlers refetch the list but
 * update only Count, the totals and the empty-state flags. MessagingCenter links it to other
 * screens: it listens for reload and weight messages and sends BolinhaTrue or BolinhaFalse as the
 * list is loaded or cleared.
 */
using Akavache;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using Prilarex.Views;
using Prilarex.Models;
using Prilarex.Services.Delivery;
using Xamarin.Forms;
using mvvm = GalaSoft.MvvmLight;
using Rg.Plugins.Popup.Services;
using static Prilarex.Models.ProductsList;
using Prilarex.Services.BaseChacheService;
using Prilarex.Sqlite.Models;
using Xamarin.Essentials;
using Prilarex.Helpers;
using Prilarex.ViewModels.Base;
using Rg.Plugins.Popup.Extensions;
using Prilarex.Contracts.Services.General;

namespace Prilarex.ViewModels.Delivery
{
    public class ShoppingCartViewModel : ViewModelBase
    {
        private readonly IConnectionService connection;
        IConnectionService connectionService;
        private BaseService baseService;

        private ObservableCollection<ListShop> listaShop;
        private IShoppingCart _shoppingCartService;
        /// <summary>
        /// Scratch flags for the row being built in LoadShoppingCart; they end up in each row as
        /// "True"/"False" strings through Check and CheckNo.
        /// </summary>
        private bool lineCheck { get; set; }
        private bool lineCheck2 { get; set; }
        private ICommand tapCommand;
        /// <summary>
        /// Holds the popup most recently pushed by OpenPopLista.
        /// </summary>
        public PopUpListShop _popup;

        /// <summary>
        /// isVisivel is the single backing field for Visivel and the five properties after it.
        /// Setting any one of them changes what all six return.
        /// </summary>
        private bool isVisivel, _visiblePlaceOrder;
        public int tapCount;
        public string check;
        private ObservableCollection<ProdutoListaCompras> _shopListProducts;
        public ObservableCollection<ProdutoListaCompras> ShopListProducts
        {
            get
            {
                return _shopListProducts;
            }
            set
            {
                SetValue(ref _shopListProducts, value);
            }
        }

        public int Marcado
        {
            get => _marcado;
            set => SetValue(ref _marcado, value);
        }
        public bool Visivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        public bool CountVisivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        public bool TitleCountVisivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        public bool GridHeaderVisivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        public bool ImagemStackVisivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        public bool ImagemVisivel
        {
            get
            {
                return isVisivel;
            }
            set
            {
                SetValue(ref isVisivel, value);
            }
        }

        private string _imgCheck;
        private string _valueCheck;
        private int _marcado;
        public string Imagem_check
        {
            get => _imgCheck;
            set => SetValue(ref _imgCheck, value);
        }
        public string ValueCheck
        {
            get
            {
                return _valueCheck;
            }
            set
            {
                SetValue(ref _valueCheck, value);
            }
        }
        private bool isRefreshing;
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
        private string semproduto;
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
        /// Count and Total are strings, so counts reach the view already formatted, for example "0"
        /// for an empty list.
        /// </summary>
        private string count, total;
        public string Total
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
        public string Count
        {
            get
            {
                return count;
            }
            set
            {
                SetValue(ref count, value);
            }
        }

        private string _quantidade, _total_valor;
        public string foto1Default, foto2Default, nome, idproduto, quantidade;
        public string Quantidade
        {
            get
            {
                return _quantidade;
            }
            set
            {
                SetValue(ref _quantidade, value);
            }
        }

        private int _total_quantidade;
        public int Total_Quantidade
        {
            get => _total_quantidade;
            set => SetValue(ref _total_quantidade, value);
        }
        public string Total_Valor
        {
            get
            {
                return _total_valor;
            }
            set
            {
                SetValue(ref _total_valor, value);
            }
        }

        public string marcado;
        public string selecionado;

        public bool Visible_PlaceOrder
        {
            get
            {
                return _visiblePlaceOrder;
            }
            set
            {
                SetValue(ref _visiblePlaceOrder, value);
            }
        }

        /// <summary>
        /// Last weight in grams received through the "Peso" message; it starts at 0 and is read by
        /// Peso and EntryPesoClass.
        /// </summary>
        public double peso;
        private bool _visivelQuantidade, _visivelPeso;
        private string _textoGramas, _entryPeso;
        public object teste;

        public bool VisivelQuantidade
        {
            get
            {
                return _visivelQuantidade;
            }
            set
            {
                SetValue(ref _visivelQuantidade, value);
            }
        }

        public bool VisivelPeso
        {
            get
            {
                return _visivelPeso;
            }
            set
            {
                SetValue(ref _visivelPeso, value);
            }
        }

        public string EntryPeso
        {
            get => _entryPeso;
            set => SetValue(ref _entryPeso, value);
        }

        public string TextoGramas
        {
            get
            {
                return _textoGramas;
            }
            set
            {
                SetValue(ref _textoGramas, value);
            }
        }

        /// <summary>
        /// Each get creates a new RelayCommand bound to the matching handler; the handlers expect
        /// the row's ProdutoListaCompras as the parameter.
        /// </summary>
        public ICommand MarcarProduto
        {
            get
            {
                return new RelayCommand<ProdutoListaCompras>(Marcar);
            }
        }

        public ICommand TapCommand
        {
            get { return tapCommand; }
        }

        public ICommand Diminuir
        {
            get
            {
                return new RelayCommand<ProdutoListaCompras>(Decrease);
            }
        }

        public ICommand Aumentar
        {
            get
            {
                return new RelayCommand<ProdutoListaCompras>(Increase);
            }
        }

        public ICommand PesoCommand
        {
            get
            {
                return new RelayCommand<ProdutoListaCompras>(Peso);
            }
        }

        /// <summary>
        /// Unlike the other item commands, this one takes the product id as a string.
        /// </summary>
        public ICommand ExcluirProdutoLista
        {
            get
            {
                return new RelayCommand<string>(ExcluirProdutosListas);
            }
        }

        public ICommand RefreshCommand => new RelayCommand(RefreshListaCompras);

        public ICommand InformationsCommand => new RelayCommand(InformationsPageViewModel);

        public ICommand ExcluirListaCommand => new RelayCommand(ExcluirListaCompras);

        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        /// <summary>
        /// Subscribes to the MessagingCenter messages before the first load, so a refresh sent
        /// while that load is running is still handled.
        /// </summary>
        public ShoppingCartViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            IShoppingCart shoppingCartService
            ) : base(connectionService, navigationService, dialogService)
        {
            _shoppingCartService = shoppingCartService;
            listaShop = new ObservableCollection<ListShop>();
            ShopListProducts = new ObservableCollection<ProdutoListaCompras>();

            MessagingCenter.Subscribe<object>(this, "RefreshLista", (sender) =>
            {
                // Resets the empty-state and per-item flags before reloading, so a previous
                // empty-list state does not linger once products exist.
                Visivel = false;
                VisivelQuantidade = false;
                VisivelPeso = false;
                Visible_PlaceOrder = true;
                LoadShoppingCart();
            });

            MessagingCenter.Subscribe<object, string>(this, "Peso", (sender, arg) =>
            {
                peso = Convert.ToDouble(arg);
            });

            MessagingCenter.Subscribe<object, ProdutoListaCompras>(this, "PesoClass", (sender, arg) =>
            {
                // Uses whatever weight the last "Peso" message stored, so "Peso" must be sent
                // before "PesoClass" for the new weight to be saved.
                EntryPesoClass(arg);
            });

            LoadShoppingCart();
        }

        /// <summary>
        /// Clearing first empties the visible list while the reload runs; LoadShoppingCart then
        /// replaces the collection anyway.
        /// </summary>
        private void RefreshListaCompras()
        {
            if (ShopListProducts != null)
                ShopListProducts.Clear();
            LoadShoppingCart();
        }

        /// <summary>
        /// This is async void, so callers cannot await it: IsRefreshing shows progress, and
        /// anything thrown after the first await is not returned to the caller.
        /// </summary>
        private async void LoadShoppingCart()
        {
            IsRefreshing = true;

            string idCript = Settings.IdCripCad;

            var result = await _shoppingCartService.GetListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_lista_de_compras", idCript);

            // A fresh collection is assigned instead of reusing the old one, so the view rebinds
            // to the new instance.
            ShopListProducts = new ObservableCollection<ProdutoListaCompras>();

            List<ProdutosLista.ProdutoListaCompras> produtos = result.Produtos_lista;

            string message = result.Mensagem;
            string retorno = result.Retorno;

            // The service reports an empty or missing list with the string "false" in Mensagem.
            // Retorno then carries the text shown in SemProduto.
            if (message == "false")
            {
                Count = "0";
                SemProduto = retorno;
                Visivel = true;
                Visible_PlaceOrder = false;
            }
            else
            {
                Visible_PlaceOrder = true;
                // This is a provisional value; when products are returned it is overwritten with
                // the real row count further down.
                Count = listaShop.Count.ToString();
                ShopListProducts.Clear();

                Total_Quantidade = result.Total_Quantidade;
                Total_Valor = result.Total_Valor;

                if (produtos != null)
                {
                    foreach (var item in produtos)
                    {
                        // If Imagem_check matches neither image name, both flags keep the values
                        // set for the previous row.
                        if (item.Imagem_check == "checkboxcheioverde.svg")
                        {
                            lineCheck = true;
                            lineCheck2 = false;
                        }
                        if (item.Imagem_check == "checkboxvazioverde.svg")
                        {
                            lineCheck = false;
                            lineCheck2 = true;
                        }

                        // Kilogram items show a weight entry instead of the quantity stepper.
                        // VisivelQuantidade, VisivelPeso, EntryPeso and TextoGramas are view-model
                        // properties used here as per-row scratch values. After the loop they hold
                        // the last row's values.
                        if (item.Unidade == "kg")
                        {
                            VisivelQuantidade = false;
                            VisivelPeso = true;
                            // The quantity is stored in kilograms and shown in grams: 1.5 becomes
                            // "1500". The text follows the current culture's number format.
                            EntryPeso = (item.Quantidade * 1000).ToString();
                            TextoGramas = "g";
                        }
                        else
                        {
                            VisivelQuantidade = true;
                            VisivelPeso = false;
                            // EntryPeso is not reset here, so a non-kilogram row copies the grams
                            // text left by the last kilogram row processed.
                            TextoGramas = "";
                        }

                        ShopListProducts.Add
                        (
                            new ProdutoListaCompras
                            {
                                Id = item.Id,
                                Codigo = item.Codigo,
                                Nome = item.Nome,
                                Foto = item.Foto,
                                Quantidade = item.Quantidade,
                                Unidade = item.Unidade,
                                Preco = item.Preco,
                                Selecionado = item.Selecionado,
                                Id_cliente = item.Id_cliente,
                                Imagem_check = item.Imagem_check,
                                Check = lineCheck.ToString(),
                                CheckNo = lineCheck2.ToString(),
                                VisivelQuantidade = VisivelQuantidade,
                                VisivelPeso = VisivelPeso,
                                TextoGramas = TextoGramas,
                                EntryPeso = EntryPeso
                            }
                        );
                    }

                    // Counts rows actually added; for example, three products returned gives "3".
                    Count = ShopListProducts.Count().ToString();
                    // Sent only when the response contains a product array, and not for the
                    // "false" empty case.
                    MessagingCenter.Send<object>(this, "BolinhaTrue");
                }
            }

            IsRefreshing = false;
        }

        /// <summary>
        /// Creates a new popup each time and pushes it onto the Rg.Plugins popup stack.
        /// </summary>
        private async void OpenPopLista()
        {
            _popup = new PopUpListShop();
            await PopupNavigation.Instance.PushAsync(_popup);
        }

        private async void InformationsPageViewModel()
        {
            await _navigationService.NavigateToAsync<DeliveryPlaceViewModel>();
        }

        /// <summary>
        /// A null or empty id returns at once without asking the user.
        /// </summary>
        private async void ExcluirProdutosListas(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                var confirmacao = await Application.Current.MainPage.DisplayAlert("Confirmar", "Você deseja realmente remover este produto da sua lista de compras? ", "Sim", "Não");
                if (confirmacao)
                {
                    // int.Parse throws for non-numeric text. Parsing and reformatting normalises
                    // the id, so "007" is sent as "7".
                    int idConvertido = int.Parse(id);
                    var idcript = Settings.IdCripCad;
                    var response = await _shoppingCartService.ExcluirItemListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "remove_lista_de_compras", idcript, idConvertido.ToString());
                    // The list is reloaded only when the service answers "true"; otherwise nothing
                    // on screen changes.
                    if (response.Message == "true")
                    {
                        UserDialogs.Instance.Toast("Produto(s) da lista deletada com sucesso!", TimeSpan.FromSeconds(2));
                        RefreshListaCompras();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the product's current quantity unchanged to the update endpoint, then reloads the
        /// whole cart, so every row, including Imagem_check, is rebuilt from the server's response.
        /// </summary>
        private async void Marcar(ProdutoListaCompras produto)
        {
            int idConvertido = int.Parse(produto.Id);
            double qtd = produto.Quantidade;

            string idCript = Settings.IdCripCad;

            await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCript, idConvertido.ToString(), qtd.ToString());

            LoadShoppingCart();
        }

        private async void Increase(ProdutoListaCompras produto)
        {
            int idConvertido = int.Parse(produto.Id);
            // Adds one unit whatever the unit is, so a 0.5 kg item becomes 1.5. The value is
            // formatted with the current culture.
            double quantidade = produto.Quantidade + 1;
            var idcript = Settings.IdCripCad;
            var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, idConvertido.ToString(), quantidade.ToString());
            if (response.Message == "true")
            {
                UserDialogs.Instance.Toast("Produto(s) da lista atualizado com sucesso!", TimeSpan.FromSeconds(2));
                // The refetch updates only Count, the totals and the empty-state flags; the rows
                // in ShopListProducts are not rebuilt.
                var result = await _shoppingCartService.GetListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_lista_de_compras", idcript);
                string message = result.Mensagem;
                string retorno = result.Retorno;
                if (message == "false")
                {
                    Count = "0";
                    SemProduto = retorno;
                    Visivel = true;
                    Visible_PlaceOrder = false;
                }
                else
                {
                    Visible_PlaceOrder = true;
                    // Count reflects the rows already on screen, not the length of the refetched
                    // list.
                    Count = ShopListProducts.Count().ToString();

                    Total_Quantidade = result.Total_Quantidade;
                    Total_Valor = result.Total_Valor;
                }
            }
        }

        private async void Decrease(ProdutoListaCompras produto)
        {
            int idConvertido = int.Parse(produto.Id);

            // A quantity of 1 or less makes no call at all; for example, 2 goes to 1, but 1 stays
            // 1. Removing a product goes through ExcluirProdutoLista.
            if (produto.Quantidade > 1)
            {
                double quantidade = produto.Quantidade - 1;

                var idcript = Settings.IdCripCad;
                var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, idConvertido.ToString(), quantidade.ToString());
                if (response.Message == "true")
                {
                    UserDialogs.Instance.Toast("Produto(s) da lista atualizado com sucesso!", TimeSpan.FromSeconds(2));
                    var result = await _shoppingCartService.GetListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_lista_de_compras", idcript);
                    string message = result.Mensagem;
                    string retorno = result.Retorno;
                    if (message == "false")
                    {
                        Count = "0";
                        SemProduto = retorno;
                        Visivel = true;
                        Visible_PlaceOrder = false;
                    }
                    else
                    {
                        Visible_PlaceOrder = true;
                        Count = ShopListProducts.Count().ToString();

                        Total_Quantidade = result.Total_Quantidade;
                        Total_Valor = result.Total_Valor;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation first; choosing "Não" leaves the list untouched.
        /// </summary>
        private async void ExcluirListaCompras()
        {
            var confirmacao = await Application.Current.MainPage.DisplayAlert("", "Você tem certeza que deseja limpar toda sua lista de compras?", "Sim", "Não");
            if (confirmacao)
            {
                var idcript = Settings.IdCripCad;
                var response = await _shoppingCartService.DeleteListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "limpa_toda_lista_de_compras", idcript);
                if (response.Message == "true")
                {
                    UserDialogs.Instance.Toast("Produto(s) da lista deletada com sucesso!", TimeSpan.FromSeconds(2));
                    // Sent before the refresh, so listeners hear BolinhaFalse right after
                    // clearing. The reload sends BolinhaTrue only if products come back.
                    MessagingCenter.Send<object>(this, "BolinhaFalse");
                    RefreshListaCompras();
                }
            }
        }

        private async void Peso(ProdutoListaCompras produto)
        {
            int idConvertido = int.Parse(produto.Id);
            string codigo = produto.Codigo;
            string nome = produto.Nome;
            // Converts the stored grams to kilograms: 250 becomes 0.25.
            double quilos = peso / 1000;
            // Swapping a comma for a dot keeps the decimal point where the culture uses a comma,
            // so 0.25 is sent as "0.25" rather than "0,25".
            string quilosTexto = quilos.ToString().Replace(",", ".");

            var idcript = Settings.IdCripCad;
            var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, idConvertido.ToString(), quilosTexto);
            if (response.Message == "true")
            {
                UserDialogs.Instance.Toast("Produto(s) da lista atualizado com sucesso!", TimeSpan.FromSeconds(2));
                var result = await _shoppingCartService.GetListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_lista_de_compras", idcript);
                string message = result.Mensagem;
                string retorno = result.Retorno;
                if (message == "false")
                {
                    Count = "0";
                    SemProduto = retorno;
                    Visivel = true;
                    Visible_PlaceOrder = false;
                }
                else
                {
                    Visible_PlaceOrder = true;
                    Count = ShopListProducts.Count().ToString();

                    Total_Quantidade = result.Total_Quantidade;
                    Total_Valor = result.Total_Valor;
                }
            }
            else
            {
                // A failed update is only written to the console; the user sees no message and the
                // totals stay as they were.
                Console.WriteLine("Erro" + response.Message);
            }
        }

        async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }

        /// <summary>
        /// Runs the same kilogram update and refetch as Peso, but is public and triggered by the
        /// "PesoClass" message rather than a bound command.
        /// </summary>
        public async void EntryPesoClass(ProdutoListaCompras produto)
        {
            int idConvertido = int.Parse(produto.Id);
            string codigo = produto.Codigo;
            string nome = produto.Nome;
            // Like Peso, it reads the field set by the latest "Peso" message; if none has arrived
            // yet, peso is 0 and "0" is sent.
            double quilos = peso / 1000;
            string quilosTexto = quilos.ToString().Replace(",", ".");

            var idcript = Settings.IdCripCad;
            var response = await _shoppingCartService.AtualizarItemListaCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idcript, idConvertido.ToString(), quilosTexto);
            if (response.Message == "true")
            {
                UserDialogs.Instance.Toast("Produto(s) da lista atualizado com sucesso!", TimeSpan.FromSeconds(2));
                var result = await _shoppingCartService.GetListCompras(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_lista_de_compras", idcript);
                string message = result.Mensagem;
                string retorno = result.Retorno;
                if (message == "false")
                {
                    Count = "0";
                    SemProduto = retorno;
                    Visivel = true;
                    Visible_PlaceOrder = false;
                }
                else
                {
                    Visible_PlaceOrder = true;
                    Count = ShopListProducts.Count().ToString();

                    Total_Quantidade = result.Total_Quantidade;
                    Total_Valor = result.Total_Valor;
                }
            }
            else
            {
                Console.WriteLine("Erro" + response.Message);
            }
        }
    }
}
