/*
 * Searches products for a term received at navigation and fills a bindable list of rows that each
 * hold two products. InitializeAsync logs an App Center event, sets the title, stores the term in
 * the shared GlobalVariablesClass.FilterPesquisa and then starts LoadProductTroughtMenu. That
 * method checks connectivity, calls the search endpoint and converts each result row into a
 * ProdutoSearchHome with visibility flags and fallback photos. A refresh reloads from that shared
 * global rather than from a field of this class, so it searches whatever value the global holds at
 * that moment. The row commands like a product on the server, add it to the local shopping list or
 * open the shopping list page.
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
using static Prilarex.ViewModels.SearchNewViewModel;

namespace Prilarex.ViewModels
{
    public class SearchNewViewModel : ViewModelBase
    {
        /// <summary>
        /// Search service that the load calls with the endpoint URL, the stored user id and the
        /// term taken from the global.
        /// </summary>
        readonly IEncartesDetail _encarteDetailService;
        readonly ILike _likeService;
        readonly IShopList _shopListService;
        readonly IShoppingCart _shoppingCartService;

        #region Properties & Variables
        ObservableCollection<ProdutoSearchHome> produtosSearch;
        string _title;
        bool isRefreshing, isVisivel;
        string semproduto;
        string filter;
        public string nameOf;
        public string codigo;
        public string dePrecoOut1;
        public string dePrecoOut2;
        /// <summary>
        /// Photo picked for the row currently being built. Every pass of the loop replaces it, so
        /// only the last row's choice remains afterwards.
        /// </summary>
        public string foto1Default;
        public string foto2Default;
        /// <summary>
        /// Per-row scratch flags. The loop recomputes them for each result row and copies them into
        /// that row.
        /// </summary>
        public bool visibilidadeLabelDe_preco1;
        public bool visibilidadeLabelDe_preco2;
        public bool visibilidadeColuna1;
        public bool visibilidadeColuna2;
        string colorBackButton;
        bool _gridSearchAndVisibility;
        bool _gridSearchiOSVisibility;
        /// <summary>
        /// Highlight flags for the row under construction. The rows use these fields, not the
        /// bindable VisivelDestaqueFoto1/2 properties.
        /// </summary>
        public bool visibilidadeDestaqueFoto1;
        public bool visibilidadeDestaqueFoto2;
        bool _visiveldestaquefoto1;
        bool _visiveldestaquefoto2;
        bool _visivelBtnCarrinho1;
        bool _visivelBtnCarrinho2;
        /// <summary>
        /// Each read of a command property creates a new RelayCommand instance.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(ReloadListSearch);

        public bool Visivel
        {
            get => isVisivel;
            set => SetValue(ref isVisivel, value);
        }

        public ICommand SearchCommand => new RelayCommand(SearchLoad);
        /// <summary>
        /// The 1 and 2 variants take the whole row and act on its left or right product.
        /// </summary>
        public ICommand LikeCommand1 => new RelayCommand<ProdutoSearchHome>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutoSearchHome>(LikeTapped2);
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutoSearchHome>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutoSearchHome>(AddShopList2);
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);

        /// <summary>
        /// Both platform-grid setters store the value and raise PropertyChanged themselves on every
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
        /// Replaced with an empty collection at the start of each load, which clears old rows even
        /// if the load stops at the connection check.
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
        /// Assigned once per result row during a load. The value left afterwards belongs to the
        /// last row.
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
        /// A public field, not a property, so changes to it raise no PropertyChanged.
        /// </summary>
        public bool IsButtonEnabled = true;

        #endregion
        /// <summary>
        /// Both grids start hidden until a load turns on the one that matches the platform.
        /// </summary>
        public SearchNewViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IEncartesDetail encarteDetailService, ILike likeService, IShopList shopListService, IShoppingCart shoppingCartService) : base(connectionService, navigationService, dialogService)
        {
            _encarteDetailService = encarteDetailService;
            _likeService = likeService;
            _shopListService = shopListService;
            _shoppingCartService = shoppingCartService;

            GridSearchiOSVisibility = false;
            GridSearchAndVisibility = false;
        }               

        //CONTEUDO PESQUISADO
        public override async Task InitializeAsync(object data)
        {

            // data must be non-null, because ToString is called on it. The same term feeds the
            // analytics property, the title and the global filter.
            Dictionary<string, string> events = new Dictionary<string, string>()
            {
                { "Produto" , data.ToString() }
            };
            // Logged under "Pesquisa Home", with the term as the "Produto" property.
            Analytics.TrackEvent("Pesquisa Home", events);

            Title = "Pesquisado por : " + data;
            GlobalClasses.GlobalVariablesClass.FilterPesquisa = data.ToString();
            // Not awaited: the load is async void. InitializeAsync finishes when the load hits its
            // first await, and load errors are not carried by the returned task.
            LoadProductTroughtMenu(GlobalClasses.GlobalVariablesClass.FilterPesquisa);
        }

        /// <summary>
        /// Clears the list, fetches products for the term and appends one ProdutosSearch entry per
        /// result row. IsRefreshing is set back to false on both the no-network return and the
        /// normal end.
        /// </summary>
        async void LoadProductTroughtMenu(string word)
        {
            IsRefreshing = true;

            // Only iOS and Android show a grid; other platforms keep both grids false. A later
            // refresh does not hide the grid that was shown.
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
            // When called from InitializeAsync or ReloadListSearch, word already is this global,
            // so the assignment leaves it unchanged in those calls.
            GlobalClasses.GlobalVariablesClass.FilterPesquisa = word;

            var connection = await _connectionService.CheckConnection();
            if (!connection.IsSuccess)
            {
                IsRefreshing = false;
                await Application.Current.MainPage.DisplayAlert("Conexão de Rede", connection.Message, "OK");
                return;
            }

            var userIDLogado = Helpers.Settings.IdCripCad;
            // The term is read from the global after the connection check's await, not from word.
            // The two match unless the global is reassigned in between.
            var encarte = await _encarteDetailService.GetListSearchEncHome(GlobalClasses.GlobalVariablesClass.urlPrilarex + "pesquisar_produtos", userIDLogado, GlobalClasses.GlobalVariablesClass.FilterPesquisa);

            // A null response is treated as a server failure and shows the "Ops!" alert, with the
            // list left empty.
            if (encarte != null)
            {
                var msg = encarte.Mensagem;
                // Count as text. The comparison with "0" below separates a successful but empty
                // search from one with rows.
                var count = encarte.Produtos.Count.ToString();

                // Only a Mensagem that is exactly "true" counts as success; anything else shows
                // the not-found message.
                if (msg == "true")
                {
                    if (count != "0")
                    {
                        // Every service row carries a pair of products, with suffixes 1 and 2,
                        // rendered as the two columns of one ProdutoSearchHome.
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

                            // A non-empty De_preco2 shows the label; null or "" hides it.
                            if (!string.IsNullOrEmpty(row.De_preco2) == true)
                            {
                                visibilidadeLabelDe_preco2 = true;
                            }
                            else
                            {
                                visibilidadeLabelDe_preco2 = false;
                            }

                            //POR PREÇO
                            if (!string.IsNullOrEmpty(row.Por_preco1) == true)
                            {
                                visibilidadeColuna1 = true;
                            }
                            else
                            {
                                visibilidadeColuna1 = false;
                            }

                            // Column 2 shows only when Por_preco2 is non-empty. For example,
                            // Por_preco2 = null gives Coluna2Visivel false.
                            if (!string.IsNullOrEmpty(row.Por_preco2) == true)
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

                            // Empty or null photo names are replaced by "nophotoproduto.png", so
                            // every row gets a non-empty Foto1 and Foto2.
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
                            if (row.Destaque1 == "0")
                            {
                                visibilidadeDestaqueFoto1 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto1 = true;
                            }

                            // Exactly "0" hides the highlight. Any other value, null included,
                            // shows it.
                            if (row.Destaque2 == "0")
                            {
                                visibilidadeDestaqueFoto2 = false;
                            }
                            else
                            {
                                visibilidadeDestaqueFoto2 = true;
                            }

                            // Carrinho1 "true" hides the add button (VisivelBtnCarrinho1 false);
                            // every other value shows it. These lines assign the bindable
                            // properties, and their current values are copied into the row.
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


                            // The raw service fields are copied as they are, except the photos,
                            // which use the fallback choice. ColorBackButton is fixed to "#88c06b"
                            // for every row.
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
                  
                                Id2 = row.Id2,
                                Codigo2 = row.Codigo2,
                                Nome2 = row.Nome2,
                                De_preco2 = row.De_preco2,
                                Por_preco2 = row.Por_preco2,
                                Observacao2 = row.Observacao2,
                                Destaque2 = row.Destaque2,
                                Destaque_foto2 = row.Destaque_foto2,
                                Foto2 = foto2Default,
                            
                                VisibilidadeDePreco1 = visibilidadeLabelDe_preco1,
                                VisibilidadeDePreco2 = visibilidadeLabelDe_preco2,
                                Coluna1Visivel = visibilidadeColuna1,
                                Coluna2Visivel = visibilidadeColuna2,
                           
                                ColorBackButton = "#88c06b",
                           
                                VisivelDestaqueFoto1 = visibilidadeDestaqueFoto1,
                                VisivelDestaqueFoto2 = visibilidadeDestaqueFoto2,
                               
                                Quantidade_Carrinho1 = row.Quantidade_Carrinho1,
                                Quantidade_Carrinho2 = row.Quantidade_Carrinho2,

                                Carrinho1 = row.Carrinho1,
                                Carrinho2 = row.Carrinho2,

                                VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                                VisivelBtnCarrinho2 = VisivelBtnCarrinho2
                            }); ;
                        }
                    }
                    else
                    {
                        // The request succeeded with zero products, so the not-found text is shown
                        // through Visivel.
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
                await Application.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK"); ;
            }
           
            // Reached after every response branch, including the null-result alert.
            IsRefreshing = false;
           
        }

        /// <summary>
        /// Reloads with the current shared global, which another screen may have changed since
        /// InitializeAsync.
        /// </summary>
        void ReloadListSearch()
        {
            LoadProductTroughtMenu(GlobalClasses.GlobalVariablesClass.FilterPesquisa);
        }
        void SearchLoad()
        {
        }

        /// <summary>
        /// Posts a like for the left product to the "like" endpoint with the stored user id, Id1
        /// and the type "produto_encarte". The id, name and user id are logged to debug output
        /// first.
        /// </summary>
        async void LikeTapped1(ProdutoSearchHome data)
        {
            var idOf = data.Id1;
            var nameOf = data.Nome1; //Nome do Produto
            var userIDLogado = Helpers.Settings.IdCripCad;
            Debug.WriteLine($"{idOf} {nameOf} {userIDLogado}");

            var curtidaConfirmada = await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", userIDLogado, idOf, "produto_encarte");

            var result = curtidaConfirmada.Message == "true";
        }

        /// <summary>
        /// Same as LikeTapped1, but with Id2 and Nome2 from the right column.
        /// </summary>
        async void LikeTapped2(ProdutoSearchHome data)
        {
            var idOf = data.Id2;
            var nameOf = data.Nome2; //Nome do Produto
            var userIDLogado = Helpers.Settings.IdCripCad;
            Debug.WriteLine($"{idOf} {nameOf} {userIDLogado}");

            var curtidaConfirmada = await _likeService.LikeOffer(GlobalClasses.GlobalVariablesClass.urlPrilarex + "like", userIDLogado, idOf, "produto_encarte");

            var result = curtidaConfirmada.Message == "true";
        }

        /// <summary>
        /// Adds the left product to the local SQLite list with quantity "1".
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
            //Adicionando Banco
            await App.ShopRepository.AddNewProductAsync(product);
            // Shown only after AddNewProductAsync completes. If that call fails, the toast is
            // skipped, and because the method is async void the exception reaches no caller.
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Right-column counterpart of AddShopList1, using Nome2, Codigo2 and Foto2, with the
        /// quantity stored as the string "1".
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
            //Adicionando Banco
            await App.ShopRepository.AddNewProductAsync(product);
            _dialogService.ShowToast("Adicionado a Lista de Compras!");
        }

        /// <summary>
        /// Opens the shopping list page through the navigation service, with no parameter.
        /// </summary>
        async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }
    }
}
