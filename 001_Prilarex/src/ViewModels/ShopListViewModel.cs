/*
 * Keeps a locally stored shopping list in step with the screen and a server. Each load reads all
 * rows from App.ShopRepository, sends them to an endpoint if the connection check succeeds, and
 * then rebuilds the bindable ProdutoListaCompras rows. LoadListShop is the only rebuild path. It
 * runs from the constructor, from RefreshListaCompras, after a checkbox toggle, and whenever a
 * "RefreshLista" message arrives through MessagingCenter. Deleting one product or clearing the
 * list asks for confirmation, changes the repository and then refreshes. Quantity changes write to
 * the repository without rebuilding the rows.
 */
using System.Collections.ObjectModel;
using Prilarex.ViewModels.Base;
using System.Windows.Input;
using static Prilarex.Models.ProductsList;
using GalaSoft.MvvmLight.Command;
using Prilarex.Services.ShopList;
using Prilarex.Sqlite.Models;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using Prilarex.GlobalClasses;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.BaseChacheService;
using Prilarex.Views;
using Prilarex.Models;
using Prilarex.Helpers;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class ShopListViewModel : ViewModelBase
    {
        private readonly IConnectionService connection;
        BaseService baseService;
        private ObservableCollection<ListShop> listaShop;
        private IShopList _shopListService;
        private IConnectionService connectionService;
        /// <summary>
        /// Fields rather than locals, so their values carry across rows and across calls. A row
        /// whose Imagem_check matches neither file name reuses the values the previous row left.
        /// </summary>
        bool lineCheck;
        bool lineCheck2;

        ICommand tapCommand;
        public PopUpListShop _popup;
        private bool isVisivel;
        public int tapCount;
        public string check;
        private bool isRefreshing;
        private string semproduto;
        private string total;
        string count;
        string _quantidade;
        private string _imgCheck;
        private string _valueCheck;
        private int _marcado;
        public string foto1Default;
        public string foto2Default;

        private ObservableCollection<ProdutoListaCompras> _shopListProducts;
        public ObservableCollection<ProdutoListaCompras> ShopListProducts
        {
            get { return _shopListProducts; }
            set { SetValue(ref _shopListProducts, value); }
        }

        public int Marcado
        {
            get { return _marcado; }
            set { SetValue(ref _marcado, value); }
        }

        public bool Visivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        /// <summary>
        /// CountVisivel, TitleCountVisivel, GridHeaderVisivel, ImagemStackVisivel and ImagemVisivel
        /// all read and write isVisivel, just like Visivel. Setting any one of the six changes what
        /// all six return and raises a notification only under its own name.
        /// </summary>
        public bool CountVisivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public bool TitleCountVisivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public bool GridHeaderVisivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public bool ImagemStackVisivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public bool ImagemVisivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public string Imagem_check
        {
            get { return _imgCheck; }
            set { SetValue(ref _imgCheck, value); }
        }

        public string ValueCheck
        {
            get { return _valueCheck; }
            set { SetValue(ref _valueCheck, value); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetValue(ref isRefreshing, value); }
        }

        public string SemProduto
        {
            get { return semproduto; }
            set { SetValue(ref semproduto, value); }
        }

        public string Total
        {
            get { return total; }
            set { SetValue(ref total, value); }
        }

        public string Count
        {
            get { return count; }
            set { SetValue(ref count, value); }
        }

        public string Quantidade
        {
            get { return _quantidade; }
            set { SetValue(ref _quantidade, value); }
        }
        /// <summary>
        /// Like the other command properties, this builds a new RelayCommand on each read.
        /// </summary>
        public ICommand MarcarProduto
        {
            get { return new RelayCommand<ProdutoListaCompras>(Marcar); }
        }
        public ICommand TapCommand
        {
            get { return tapCommand; }
        }

        public ICommand Diminuir
        {
            get { return new RelayCommand<ProdutoListaCompras>(Decrease); }
        }

        public ICommand Aumentar
        {
            get { return new RelayCommand<ProdutoListaCompras>(Increase); }
        }

        public ICommand ExcluirProdutoLista
        {
            get { return new RelayCommand<string>(ExcluirProdutosListas); }
        }

        public ICommand RefreshCommand
        {
            get { return new RelayCommand(RefreshListaCompras); }
        }

        public ICommand OpenPopUp
        {
            get { return new RelayCommand(OpenPopLista); }
        }

        public ICommand ExcluirListaCommand
        {
            get { return new RelayCommand(ExcluirListaCompras); }
        }

        public ICommand GoToShopListCommand
        {
            get { return new RelayCommand(GoToListShop); }
        }
        public ShopListViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService,
            IShopList shopListService):base(connectionService, navigationService, dialogService)
        {
            _shopListService = shopListService;
            // A placeholder only: every load replaces listaShop with a fresh collection built from
            // the repository.
            listaShop = new ObservableCollection<ListShop>();
            ShopListProducts = new ObservableCollection<ProdutoListaCompras>();

            // Any sender that publishes "RefreshLista" with sender type object triggers this
            // handler. Setting Visivel to false hides everything bound to the shared field, and it
            // stays hidden until an empty load sets it back to true.
            MessagingCenter.Subscribe<object>(this, "RefreshLista", (sender) =>
            {
                this.Visivel = false;
                LoadListShop();

            });

            // Not awaited: the first load finishes after the constructor has returned.
            LoadListShop();
        }

        private void RefreshListaCompras()
        {
            // The rows go at once here; LoadListShop clears them again before it rebuilds them.
            if (ShopListProducts != null)
            {
                ShopListProducts.Clear();
            }
            LoadListShop();
        }

        /// <summary>
        /// async void: exceptions from the repository or the connection check are not observed by
        /// any caller. Each call clears the rows right before adding its own, with no await in
        /// between, so overlapping calls do not add the rows twice.
        /// </summary>
        private async void LoadListShop()
        {
            IsRefreshing = true;

            // The local repository is the source of truth. The server upload and the rows shown
            // are both derived from this read.
            var list = await App.ShopRepository.GetAllProductAsync();
            listaShop = new ObservableCollection<ListShop>(list);

            // An empty list skips the upload entirely, so nothing is sent to the server when the
            // last item is gone.
            if (listaShop.Count == 0)
            {
                Count = "0";
                SemProduto = "A lista esta Vazia";
                Visivel = true;
                ShopListProducts.Clear();
            }
            else
            {

                // Counts rows, not quantities. Example: three rows with quantities 2, 1 and 5 give
                // Count "3".
                Count = listaShop.Count.ToString();



                if (listaShop != null)
                {
                    // If the check does not succeed, the upload is skipped but the rows are still
                    // rebuilt from local data below.
                    var conn = await _connectionService.CheckConnection();

                    if (conn.IsSuccess == true)
                    {
                        // The payload carries id, quantity, code, check image and product image
                        // for each row; the product name is not sent.
                        var currentList = new List<ListShopOnline>();

                        foreach (var item in listaShop)
                        {
                            currentList.Add(new ListShopOnline
                            {
                                id = item.ID,
                                quantity = item.Quantity,
                                codeNumber = item.CodeNumber,
                                imagem_check = item.Imagem_check,
                                productImage = item.ProductImage
                            });
                        }

                        // The user identifier is read from Settings here, whereas the booklet load
                        // uses GlobalVariablesClass.
                        var idCripCad = Settings.IdCripCad;

                        // A failed upload is written to the console like a refused one, and the
                        // list is still rebuilt from local data.
                        try
                        {
                            var result = await _shopListService.AtualizarItemListaComprasNew(GlobalVariablesClass.urlPrilarex + "atualiza_lista_de_compras", idCripCad, currentList);

                            // A null result would throw inside the try and reach the catch, which
                            // writes it to the console.
                            if (result.Mensagem == "true")
                            {
                                Console.WriteLine("Lista Add Com sucesso");
                            }
                            else
                            {
                                Console.WriteLine("Erro" + result.Retorno);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Erro" + ex.Message);
                        }
                    }

                    // Rows are cleared only after the repository read and the upload finish, so
                    // the old rows stay visible while loading.
                    ShopListProducts.Clear();

                    foreach (var item in listaShop)
                    {
                        // The check image name decides the two flags. "checkboxcheioverde.svg"
                        // gives Check "True" and CheckNo "False"; "checkboxvazioverde.svg" gives
                        // the reverse. The text comes from bool.ToString, so it is capitalised.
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

                        // Quantity is stored as text, and int.Parse needs a whole number. Increase
                        // and Decrease store double.ToString of a whole value, for example 2 + 1
                        // gives "3", which parses back.
                        ShopListProducts.Add(new ProdutoListaCompras
                        {
                            Nome = item.Name,
                            Id = item.ID.ToString(),
                            Foto = item.ProductImage,
                            Quantidade = int.Parse(item.Quantity),
                            Codigo = item.CodeNumber,
                            Imagem_check = item.Imagem_check,
                            Check = lineCheck.ToString(),
                            CheckNo = lineCheck2.ToString(),
                        });

                    };

                }



            }
            // Not reached if anything above throws, so IsRefreshing would then stay true.
            IsRefreshing = false;



        }

        /// <summary>
        /// Each open creates a fresh popup. The extension method is called statically with null as
        /// its navigation argument.
        /// </summary>
        private async void OpenPopLista()
        {
            _popup = new PopUpListShop();
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(null, _popup);
        }

        private async void ExcluirProdutosListas(string id)
        {
            // A null or empty id does nothing and shows no prompt.
            if (!string.IsNullOrEmpty(id))
            {
                bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Confirmar", "Você deseja realmente remover este produto da sua lista de compras? ", "Sim", "Não");
                if (answer)
                {
                    // The id text came from ListShop.ID.ToString in LoadListShop, so parsing it
                    // gives back the stored key.
                    int idDeletar = int.Parse(id);
                    await App.ShopRepository.RemoveProductAsync(idDeletar);
                    UserDialogs.Instance.Toast("Produto(s) da lista deletada com Sucesso!", TimeSpan.FromSeconds(5));
                    // Clears the rows at once and then reloads them from the repository without
                    // the deleted product.
                    RefreshListaCompras();
                }
            }
        }

        private async void Marcar(ProdutoListaCompras produto)
        {
            // Same round trip as delete: Id holds the repository key as text.
            var id = int.Parse(produto.Id);

            if (produto.Imagem_check == "checkboxcheioverde.svg")
            {
                check = "checkboxvazioverde.svg";
            }
            // The second test runs after the first has already swapped, but it reads
            // produto.Imagem_check rather than check, so a filled box still ends up empty and not
            // swapped back.
            if (produto.Imagem_check == "checkboxvazioverde.svg")
            {
                check = "checkboxcheioverde.svg";
            }



            // Every field of the row is written back, with only Imagem_check changed. Because
            // check is a field, a row whose image name is neither file gets whatever value the
            // last toggle left.
            ListShop shopList = new ListShop
            {
                ID = id,
                Name = produto.Nome,
                Quantity = produto.Quantidade.ToString(),
                CodeNumber = produto.Codigo,
                Imagem_check = check,
                ProductImage = produto.Foto
            };

            var result = await App.ShopRepository.UpdateItemAsync(shopList);

            // The reload recomputes Check and CheckNo from the stored image name, so the row shows
            // the new state only after the write.
            LoadListShop();

        }

        private async void Increase(ProdutoListaCompras produto)
        {
            var id = int.Parse(produto.Id);
            // Quantidade is an int, so the sum is whole. Example: 4 becomes 5.0, which is stored
            // as "5".
            double quantidade = produto.Quantidade + 1;
            var foto = produto.Foto;

            ListShop shopList = new ListShop
            {
                ID = id,
                Name = produto.Nome,
                Quantity = quantidade.ToString(),
                CodeNumber = produto.Codigo,
                Imagem_check = produto.Imagem_check,
                ProductImage = foto
            };

            // The rows are not reloaded here, so the row on screen keeps its old Quantidade until
            // the next LoadListShop.
            var result = await App.ShopRepository.UpdateItemAsync(shopList);

        }

        private async void Decrease(ProdutoListaCompras produto)
        {
            var id = int.Parse(produto.Id);
            var foto = produto.Foto;

            // One is the lower limit: decreasing at 1 writes nothing, and removing a product goes
            // through ExcluirProdutoLista instead.
            if (produto.Quantidade > 1)
            {
                double quantidade = produto.Quantidade - 1;

                ListShop shopList = new ListShop
                {
                    ID = id,
                    Name = produto.Nome,
                    Quantity = quantidade.ToString(),
                    CodeNumber = produto.Codigo,
                    Imagem_check = produto.Imagem_check,
                    ProductImage = foto
                };

                // As with Increase, only the repository changes; the bound row is not rebuilt.
                var result = await App.ShopRepository.UpdateItemAsync(shopList);

            }


        }

        private async void ExcluirListaCompras()
        {
            bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("", "Você tem certeza que deseja limpar toda sua lista de compras?", "Sim", "Não");
            if (answer)
            {
                // After this, the refresh finds an empty repository and takes the empty-list
                // branch, which shows the empty message.
                await App.ShopRepository.DeleteAllListaAsync();
                RefreshListaCompras();
            }
        }

        private async void GoToListShop()
        {
            // Navigates to this same view model type with no parameter.
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }
    }
}
