/*
 * Runs a product search for a term passed in at navigation and shows the matches as rows that each
 * hold two products. InitializeAsync records the term, logs an App Center event, sets the title
 * and starts LoadProductTroughtMenu. That method checks the connection, calls the search service
 * and turns each returned row into a ProdutoSearchHome with visibility flags and fallback photos.
 * The refresh command repeats the load with the term stored in pesquisado, so InitializeAsync must
 * run first. The row commands act on either the left (1) or right (2) product: they like it on the
 * server, save it to the local shopping list or open the shopping list page.
 */
using Prilarex.Models;
using static Prilarex.Models.ProdutoSearchItemHome;
using Prilarex.Services.Encartes;
using Prilarex.Services.General;
using Prilarex.Services.ShopList;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Prilarex.Sqlite.Models;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using Microsoft.AppCenter.Analytics;
using System.Diagnostics;
using Microsoft.AppCenter;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.LikeService;
using Prilarex.Services.Delivery;
using System.Security;
using static Prilarex.ViewModels.SearchHomeViewModel;

namespace Prilarex.ViewModels
{
    public class SearchHomeViewModel : ViewModelBase
    {
        /// <summary>
        /// Search service that LoadProductTroughtMenu calls with the endpoint URL, the stored user
        /// id and the search term.
        /// </summary>
        readonly IEncartesDetail _encarteDetailService;
        /// <summary>
        /// Like service that both like handlers call with the same endpoint and item type.
        /// </summary>
        readonly ILike _likeService;
        readonly IShoppingCart _shoppingCartService;

        #region Properties & Variables

        ObservableCollection<ProdutoSearchHome> produtosSearch;
        string _title;
        bool isRefreshing , isVisivel;
        string semproduto;
        string filter;
        public string nameOf;
        public string codigo;
        public string dePrecoOut1;
        public string dePrecoOut2;
        /// <summary>
        /// Hold the photo chosen for the row being built. Every pass of the loop overwrites them,
        /// so after a load they hold the last row's photos only.
        /// </summary>
        public string foto1Default;
        public string foto2Default;
        /// <summary>
        /// Scratch flags for the current row. Each pass of the loop recomputes them before copying
        /// them into the new ProdutoSearchHome.
        /// </summary>
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;
        string colorBackButton;
        bool _gridSearchAndVisibility;
        bool _gridSearchiOSVisibility;
        /// <summary>
        /// Scratch highlight flags for the current row, separate from the bindable
        /// VisivelDestaqueFoto1/2 properties. Only these fields feed the rows.
        /// </summary>
        public bool visibilidadeDestaqueFoto1;
        public bool visibilidadeDestaqueFoto2;
        bool _visiveldestaquefoto1;
        bool _visiveldestaquefoto2;
        /// <summary>
        /// Backs itemPesquisado, which the load sets to the raw term when it starts.
        /// </summary>
        string _itemPesquisado;
        bool _visivelBtnCarrinho1;
        bool _visivelBtnCarrinho2;

        /// <summary>
        /// Each read of a command property builds a new RelayCommand, so two reads return two
        /// different objects.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(ReloadListSearch);
        public ICommand SearchCommand => new RelayCommand(SearchLoad);
        /// <summary>
        /// The 1 and 2 variants receive the whole row and act on its left or right product.
        /// </summary>
        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearchHome>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearchHome>(LikeTapped2);
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearchHome>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearchHome>(AddShopList2);
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);


        public bool Visivel
        {
            get => isVisivel;
            set => SetValue(ref isVisivel, value);
        }
        /// <summary>
        /// These two setters assign the field and raise PropertyChanged directly on every
        /// assignment.
        /// </summary>
        public bool GridSearchAndVisibility
        {
            get { return _gridSearchAndVisibility; }
            set
            {
                _gridSearchAndVisibility = value;
                OnPropertyChanged(nameof(GridSearchAndVisibility));
            }
        }
        public bool GridSearchiOSVisibility
        {
            get { return _gridSearchiOSVisibility; }
            set
            {
                _gridSearchiOSVisibility = value;
                OnPropertyChanged(nameof(GridSearchiOSVisibility));
            }
        }
        public string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }


        /// <summary>
        /// The load replaces this with a new, empty collection at its start, so an earlier search's
        /// rows disappear even when the new load stops early.
        /// </summary>
        public ObservableCollection<ProdutoSearchHome> ProdutosSearch
        {
            get => produtosSearch;
            set => SetValue(ref produtosSearch, value);
        }        
        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetValue(ref isRefreshing, value);
        }

        public string SemProduto
        {
            get => semproduto;
            set => SetValue(ref semproduto, value);
        }
        public string ColorBackButton
        {
            get => colorBackButton;
            set => SetValue(ref colorBackButton, value);
        }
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
        /// <summary>
        /// A load sets these once per result row, so each row raises a change notification, and the
        /// value left afterwards comes from the last row.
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
        public string Filter
        {
            get => filter;
            set => SetValue(ref filter, value);
        }
        /// <summary>
        /// Lower-case public property that holds the raw term of the most recent load.
        /// </summary>
        public string itemPesquisado
        {
            get => _itemPesquisado;
            set => SetValue(ref _itemPesquisado, value);
        }
        /// <summary>
        /// A plain field rather than a property, so changing it raises no PropertyChanged.
        /// </summary>
        public bool IsButtonEnabled = true;

        /// <summary>
        /// Term kept from InitializeAsync for ReloadListSearch. It stays null until InitializeAsync
        /// has run.
        /// </summary>
        public string pesquisado;

        #endregion
        /// <summary>
        /// Both platform grids start hidden. LoadProductTroughtMenu later shows the one that
        /// matches the platform.
        /// </summary>
        public SearchHomeViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IEncartesDetail encarteDetailService, ILike likeService, IShoppingCart shoppingCartService) : base(connectionService, navigationService, dialogService)
        {
            _encarteDetailService = encarteDetailService;
            _likeService = likeService;
            _shoppingCartService = shoppingCartService;

            GridSearchiOSVisibility = false;
            GridSearchAndVisibility = false;           
        }

        
        //CONTEUDO PESQUISADO
        public override async Task InitializeAsync(object data)
        {
            // data must not be null, because ToString is called on it. The same text becomes the
            // analytics property, part of the title and the search term.
            pesquisado = data.ToString();

            Dictionary<string, string> events = new Dictionary<string, string>()
            {
                { "Produto" , data.ToString() }
            };
            // Logs the search under the event name "Pesquisa Home", with the term as the "Produto"
            // property.
            Analytics.TrackEvent("Pesquisa Home", events);

            Title = "Pesquisado por : " + data;
            // Not awaited, because LoadProductTroughtMenu is async void. This task completes when
            // the load reaches its first await, and an exception inside the load does not reach
            // the caller through this task.
            LoadProductTroughtMenu(data.ToString());          
        }

        /// <summary>
        /// Clears the list, fetches matches for pesquisa and rebuilds ProdutosSearch one row at a
        /// time. IsRefreshing is true during the work and is set back to false on each path that
        /// returns normally, including the early return for no network.
        /// </summary>
        async void LoadProductTroughtMenu(string pesquisa)
        {
            itemPesquisado = pesquisa;
            IsRefreshing = true;

            // Only iOS and Android turn a grid on; on any other platform both grids stay false.
            // Nothing here turns them off again, so a refresh leaves the chosen grid visible.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    GridSearchiOSVisibility = true;
                    break;
                case Device.Android:
                    GridSearchAndVisibility = true;
                    break;
            }

            ProdutosSearch = new ObservableCollection<ProdutoSearchHome>();
            // Writes the term to a shared global before the request, so code that reads
            // FilterPesquisa sees this search even if the load then fails.
            GlobalClasses.GlobalVariablesClass.FilterPesquisa = pesquisa;

            // _connectionService comes from the base class. With no network the method stops
            // here, and nothing is fetched or cleared beyond the emptied list.
            var connection = await _connectionService.CheckConnection();
            if (!connection.IsSuccess)
            {
                IsRefreshing = false;
                await Application.Current.MainPage.DisplayAlert("Conexão de Rede", connection.Message, "OK");
                return;
            }

            // The user id comes from stored settings. It is sent with the term to the
            // "pesquisar_produtos" endpoint, which is appended to the base URL.
            var userIDLogado = Helpers.Settings.IdCripCad;
            var encarte = await _encarteDetailService.GetListSearchEncHome(GlobalClasses.GlobalVariablesClass.urlPrilarex + "pesquisar_produtos", userIDLogado, pesquisa);

            // A null result is treated as a server failure and shows the "Ops!" alert, and the
            // list stays empty.
            if (encarte != null)
            {
                var msg = encarte.Mensagem;
                // The product count as text. The comparison with "0" below separates an empty
                // result from one that has rows.
                var count = encarte.Produtos.Count.ToString();

                // The service reports success as the exact string "true". Any other Mensagem shows
                // the not-found message, just as an empty list does.
                if (msg == "true")
                {
                    if (count != "0")
                    {
                        // Each row from the service carries two products, with suffixes 1 and 2,
                        // which become the left and right columns of one ProdutoSearchHome.
                        foreach (SearchClass.ProdutoSearch row in encarte.Produtos)
                        {
                            //DE PREÇO
                            if (!string.IsNullOrEmpty(row.De_preco1) == true)
                            {
                                visibilidadeLabelDe_preco1 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco1 = false;
                            }
                           
                            // A De_preco label shows only when the value is non-empty. Both null
                            // and "" hide it.
                            if (!string.IsNullOrEmpty(row.De_preco2) == true)
                            {
                                visibilidadeLabelDe_preco2 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco2 = false;
                            }

                            //POR PREÇO
                            if(!string.IsNullOrEmpty(row.Por_preco1) == true)
                            {
                                visibilidadeColuna1 = true;
                            }
                            else
                            {
                                visibilidadeColuna1 = false;
                            }

                            // A column counts as visible when its Por_preco is non-empty. For
                            // example, a row with Por_preco2 = "" gets Coluna2Visivel false.
                            if(!string.IsNullOrEmpty(row.Por_preco2) == true)
                            {
                                visibilidadeColuna2 = true;
                            }
                            else
                            {
                                visibilidadeColuna2 = false;
                            }

                            //IMAGENS(FOTOS) PRODUTO
                            if (!string.IsNullOrEmpty(row.Foto1) == true)
                            {
                                foto1Default = row.Foto1;
                            }
                            else
                            {
                                foto1Default = "nophotoproduto.png";
                            }

                            // A missing photo falls back to the bundled "nophotoproduto.png", so
                            // Foto1 and Foto2 on every built row are non-empty.
                            if (!string.IsNullOrEmpty(row.Foto2) == true)
                            {
                                foto2Default = row.Foto2;
                            }
                            else
                            {
                                foto2Default = "nophotoproduto.png";
                            }

                            //DESTAQUE PRODUTO
                            //Label Destaque
                            //Verifica se o campo Destaque1== 0 ou 1 para visibilidade
                            if(row.Destaque1 == "0")
                            {
                                visibilidadeDestaqueFoto1 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto1 = true;
                            }

                            // Only the exact text "0" hides a highlight. "1", any other text and
                            // null all show it.
                            if (row.Destaque2 == "0")
                            {
                                visibilidadeDestaqueFoto2 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto2 = true;
                            }

                            // The cart flag hides the add button. Carrinho1 "true" gives
                            // VisivelBtnCarrinho1 false, while "false", null or any other value
                            // gives true. These lines assign the bindable properties, and the row
                            // below copies their current values.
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

                            // The row copies the raw service fields, except the photos, which take
                            // the fallback values, and adds the flags computed above.
                            // ColorBackButton is fixed to "#88c06b" on every row.
                            ProdutosSearch.Add(new ProdutoSearchHome
                            {

                                Id1 = row.Id1,
                                Codigo1 = row.Codigo1,
                                Nome1 = row.Nome1,
                                De_preco1 = row.De_preco1,
                                Por_preco1 = row.Por_preco1,
                                Observacao1 = row.Observacao1,
                                Destaque1 = row.Destaque1,
                                Destaque_foto1 = row.Destaque_foto1,
                                Foto1 = foto1Default,
                                Quantidade_Carrinho1 = row.Quantidade_Carrinho1,

                                Id2 = row.Id2,
                                Codigo2 = row.Codigo2,
                                Nome2 = row.Nome2,
                                De_preco2 = row.De_preco2,
                                Por_preco2 = row.Por_preco2,
                                Observacao2 = row.Observacao2,
                                Destaque2 = row.Destaque2,
                                Destaque_foto2 = row.Destaque_foto2,
                                Foto2 = foto2Default,
                                Quantidade_Carrinho2 = row.Quantidade_Carrinho2,

                                VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,
                                Coluna1Visivel = visibilidadeColuna1,
                                Coluna2Visivel = visibilidadeColuna2,

                                ColorBackButton = "#88c06b",

                                VisivelDestaqueFoto1 = visibilidadeDestaqueFoto1,
                                VisivelDestaqueFoto2 = visibilidadeDestaqueFoto2,

                                Carrinho1 = row.Carrinho1,
                                Carrinho2 = row.Carrinho2,

                                VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                VisivelBtnCarrinho2 = VisivelBtnCarrinho2
                            }); ;
                        }

                        
                    }
                    else
                    {
                        // Reached when the request succeeded but returned no products. Visivel
                        // shows the message label.
                        SemProduto = "Produto(s) não localizados tente novamente!";
                        Visivel = true;
                    }
                }
                else
                {
                    // Same message when Mensagem is anything other than "true".
                    SemProduto = "Produto(s) não localizados tente novamente!";
                    Visivel = true;
                }
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK"); ;
            }
           
            // Runs after every outcome of the request, including the alert for a null result.
            IsRefreshing = false;
        }

        /// <summary>
        /// Pull-to-refresh repeats the full load, list clearing and connection check included, with
        /// the term saved in pesquisado.
        /// </summary>
        void ReloadListSearch()
        {
            LoadProductTroughtMenu(pesquisado);
        }
        void SearchLoad()
        {
        }

        /// <summary>
        /// Sends a like for the left product to the "like" endpoint with the stored user id, Id1
        /// and the type "produto_encarte". The id, name and user id are first written to debug
        /// output.
        /// </summary>
        async void LikeTapped1(ProdutoSearchHome data)
        {
            var idOf = data.Id1;
            var nameOf = data.Nome1;
            var userIDLogado = Helpers.Settings.IdCripCad;
            Debug.WriteLine($"{idOf} {nameOf} {userIDLogado}");

            var curtidaConfirmada = await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", userIDLogado, idOf, "produto_encarte");

            var result = curtidaConfirmada.Message == "true";       
        }

        /// <summary>
        /// Same request as LikeTapped1, but with the right product's Id2 and Nome2.
        /// </summary>
        async void LikeTapped2(ProdutoSearchHome data)
        {
            var idOf = data.Id2;
            var nameOf = data.Nome2;
            var userIDLogado = Helpers.Settings.IdCripCad;
            Debug.WriteLine($"{idOf} {nameOf} {userIDLogado}");

            var curtidaConfirmada = await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", userIDLogado, idOf, "produto_encarte");

            var result = curtidaConfirmada.Message == "true";
        }

        /// <summary>
        /// Saves the left product of a row to the local SQLite shopping list with quantity "1".
        /// </summary>
        async void AddShopList1(ProdutoSearchHome data)
        {
            var product = new ListShop
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1
            };


            // Awaited before the toast, so the toast appears only after the repository call
            // completes. If that call throws, no toast is shown, and because the method is async
            // void the exception does not return to the command.
            await App.ShopRepository.AddNewProductAsync(product);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");

        }

        /// <summary>
        /// Mirror of AddShopList1 for the right product: Nome2, Codigo2 and Foto2. After a load,
        /// Foto2 already holds the fallback image when the service sent no photo.
        /// </summary>
        async void AddShopList2(ProdutoSearchHome data)
        {
            var product = new ListShop
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2
            };


            await App.ShopRepository.AddNewProductAsync(product);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Opens the shopping list page through the navigation service. The call passes no
        /// parameter.
        /// </summary>
        async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }
    }
}
