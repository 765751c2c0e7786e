/*
 * Loads offers from the server endpoint retorna_ofertas_para_voce and exposes them to a view in
 * two parts. The first is one featured offer (Destaque), spread over single bound properties. The
 * second is a list of rows, each carrying two products: a left one with fields suffixed 1 and a
 * right one with fields suffixed 2. The constructor starts LoadOffers without waiting for it, and
 * RefreshCommand runs it again, each run building a fresh ProductsToYou. Button texts, placeholder
 * photos and visibility flags are worked out from the server's strings before each row is copied
 * into the collection. The commands then act on the featured offer or a tapped row: the featured
 * add goes to the server shopping list, row adds go to the local SQLite shopping list, and likes
 * are posted to the server.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using static Prilarex.Models.OfertasVoceClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Delivery;
using Prilarex.Services.LikeService;
using Prilarex.Services.OfferYou;
using Prilarex.Services.ShopList;
using Prilarex.Sqlite.Models;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using static Rg.Plugins.Popup.Extensions.NavigationExtension;

namespace Prilarex.ViewModels
{
    public class PersonOfferViewModel : ViewModelBase
    {
        /// <summary>
        /// Services received through the constructor; the offer service feeds LoadOffers, the cart
        /// service feeds AddShopListDestaque and the like service feeds LikeTapped1 and
        /// LikeTapped2.
        /// </summary>
        IOfferYou _offerYouService;
        readonly IShoppingCart _shoppingCartService;
        readonly ILike _likeService;
        ObservableCollection<ProdutosAll> produtos;

        private string _semproduto;
        private bool _isRefreshing;
        private bool _isVisivel;
        public string _tipoStringDado;
        public string _nameOf;
        public string _codigo;
        /// <summary>
        /// _dePrecoOut1 through _foto2Default are scratch values written inside the LoadOffers loop
        /// for one row at a time. A field that a row does not overwrite keeps what the previous row
        /// left in it.
        /// </summary>
        public string _dePrecoOut1;
        public string _dePrecoOut2;
        public bool _visibilidadeLabelDe_preco1;
        public bool _visibilidadeLabelDe_preco2;
        public bool _visibilidadeColuna1;

        public bool _visibilidadeColuna2;
        public string _foto1Default;
        public string _foto2Default;
        /// <summary>
        /// Backing fields for the featured-offer properties below, filled from the response's
        /// Destaque in LoadOffers.
        /// </summary>
        public string _nome;
        public string _preco_de;
        public string _preco_por;
        public string _observacao;
        public string _foto;
        public bool _visibox;
        public bool _visilike;
        public bool _visibutton;
        public bool _visipor;
        public bool _viside;
        public string _iddestaque;
        public string _codigodestaque;
        public string _status;
        public string _tipobotao;
        public string _botaodestaque;
        /// <summary>
        /// Button texts and raw button-type codes worked out in LoadOffers: per side of the current
        /// row for textbutton1/2 and statusBotao1/2, and for the featured offer for statusBotao.
        /// </summary>
        public string textbutton1;
        public string textbutton2;
        public string statusBotao;
        public string statusBotao1;
        public string statusBotao2;
        public string _carrinho;
        public double _quantidade_carrinho;
        private string codigo;


        /// <summary>
        /// Message text set only when the offer request gives back null; Visivel is switched on at
        /// the same time.
        /// </summary>
        public string SemProduto
        {
            get
            {
                return _semproduto;
            }
            set
            {
                SetValue(ref _semproduto, value);
            }

        }

        /// <summary>
        /// Rows for the list view. Each LoadOffers run assigns a new empty collection before the
        /// request, so a refresh never keeps or duplicates the rows of an earlier load.
        /// </summary>
        public ObservableCollection<ProdutosAll> ProductsToYou
        {
            get
            {
                return produtos;
            }
            set
            {
                SetValue(ref produtos, value);
            }

        }

        /// <summary>
        /// Set true at the start of LoadOffers and back to false after the response has been
        /// processed.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                SetValue(ref _isRefreshing, value);
            }
        }

        public bool Visivel
        {
            get
            {
                return _isVisivel;
            }
            set
            {
                SetValue(ref _isVisivel, value);
            }
        }

        /// <summary>
        /// Nome, Foto, Preco_por, Preco_de and Observacao mirror the featured offer of the latest
        /// non-null response, with Foto replaced by a placeholder when empty.
        /// </summary>
        public string Nome
        {
            get
            {
                return _nome;
            }
            set
            {
                SetValue(ref _nome, value);
            }
        }


        public string Foto
        {
            get
            {
                return _foto;
            }
            set
            {
                SetValue(ref _foto, value);
            }
        }


        public string Preco_por
        {
            get
            {
                return _preco_por;
            }
            set
            {
                SetValue(ref _preco_por, value);
            }
        }


        public string Preco_de
        {
            get
            {
                return _preco_de;
            }
            set
            {
                SetValue(ref _preco_de, value);
            }
        }


        public string Observacao
        {
            get
            {
                return _observacao;
            }
            set
            {
                SetValue(ref _observacao, value);
            }
        }

        /// <summary>
        /// Starts true in the constructor; LoadOffers later sets it from whether the response
        /// contained a Destaque.
        /// </summary>
        public bool VisiBox
        {
            get
            {
                return _visibox;
            }
            set
            {
                SetValue(ref _visibox, value);
            }
        }

        public bool VisiDe
        {
            get
            {
                return _viside;
            }
            set
            {
                SetValue(ref _viside, value);
            }
        }

        public bool VisiPor
        {
            get
            {
                return _visipor;
            }
            set
            {
                SetValue(ref _visipor, value);
            }
        }
        public bool VisiButton
        {
            get
            {
                return _visibutton;
            }
            set
            {
                SetValue(ref _visibutton, value);
            }
        }
        public bool VisiLike
        {
            get
            {
                return _visilike;
            }
            set
            {
                SetValue(ref _visilike, value);
            }
        }

        public string IdDestaque
        {
            get
            {
                return _iddestaque;
            }
            set
            {
                SetValue(ref _iddestaque, value);
            }
        }

        public string CodigoDestaque
        {
            get
            {
                return _codigodestaque;
            }
            set
            {
                SetValue(ref _codigodestaque, value);
            }
        }

        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                SetValue(ref _status, value);
            }
        }

        /// <summary>
        /// Raw button code of the featured offer; LoadOffers turns it into the text held in
        /// Botao_Destaque.
        /// </summary>
        public string Tipo_Botao
        {
            get
            {
                return _tipobotao;
            }
            set
            {
                SetValue(ref _tipobotao, value);
            }
        }
        public string Botao_Destaque
        {
            get
            {
                return _botaodestaque;
            }
            set
            {
                SetValue(ref _botaodestaque, value);
            }
        }

        /// <summary>
        /// Kept as the server's string rather than a bool; LoadOffers compares it with the exact
        /// text "true".
        /// </summary>
        public string Carrinho
        {
            get
            {
                return _carrinho;
            }
            set
            {
                SetValue(ref _carrinho, value);
            }
        }
        public double Quantidade_Carrinho
        {
            get
            {
                return _quantidade_carrinho;
            }
            set
            {
                SetValue(ref _quantidade_carrinho, value);
            }
        }
        private bool _visivelBtnCarrinho;

        /// <summary>
        /// Visibility of the featured offer's add-to-cart button, false only when Carrinho is
        /// exactly "true".
        /// </summary>
        public bool VisivelBtnCarrinho
        {
            get => _visivelBtnCarrinho;
            set { SetValue(ref _visivelBtnCarrinho, value); }
        }
        private bool _visivelBtnCarrinho1;

        /// <summary>
        /// VisivelBtnCarrinho1 and VisivelBtnCarrinho2 serve as per-row scratch in LoadOffers: each
        /// is set from the row's Carrinho flag and copied into that row. After a load, they hold
        /// the last row's values.
        /// </summary>
        public bool VisivelBtnCarrinho1
        {
            get => _visivelBtnCarrinho1;
            set { SetValue(ref _visivelBtnCarrinho1, value); }
        }
        private bool _visivelBtnCarrinho2;

        public bool VisivelBtnCarrinho2
        {
            get => _visivelBtnCarrinho2;
            set { SetValue(ref _visivelBtnCarrinho2, value); }
        }

        /// <summary>
        /// Each getter builds a new RelayCommand on every read. The handlers are async void, so a
        /// command returns as soon as its handler reaches the first await.
        /// </summary>
        public ICommand GoToShopListCommand => new RelayCommand(GoToListShop);
        public ICommand RefreshCommand => new RelayCommand(LoadOffers);
        public ICommand LikeCommand1 => new RelayCommand<ProdutosAll>(LikeTapped1);
        public ICommand LikeCommand2 => new RelayCommand<ProdutosAll>(LikeTapped2);
        /// <summary>
        /// The featured add receives a string code from the view, while the row commands receive
        /// the whole tapped ProdutosAll and use its left (1) or right (2) fields.
        /// </summary>
        public ICommand AddListaComprasCommandDestaque => new RelayCommand<string>(AddShopListDestaque);
        public ICommand AddShopListCommand1 => new RelayCommand<ProdutosAll>(AddShopList1);
        public ICommand AddShopListCommand2 => new RelayCommand<ProdutosAll>(AddShopList2);


        /// <summary>
        /// Makes the featured box, price, like and button parts visible before any data arrives,
        /// then stores the services and starts LoadOffers. Because LoadOffers is async void,
        /// construction finishes before the offers are loaded.
        /// </summary>
        public PersonOfferViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService,
          ILike likeService, IOfferYou offerYouService, IShoppingCart shoppingCartService) : base(connectionService, navigationService, dialogService)
        {
            VisiBox = true;
            VisiPor = true;
            VisiLike = true;
            VisiButton = true;

            _likeService = likeService;
            _offerYouService = offerYouService;
            _shoppingCartService = shoppingCartService;

            LoadOffers();
        }

        BaseService baseService = new BaseService();

        /// <summary>
        /// Fetches the offers and rebuilds the bound state: featured properties first, then one new
        /// ProdutosAll per returned row with computed display fields. Example: a row with De_preco1
        /// "9,90", empty De_preco2, empty Foto2 and Tipo_Botao1 "1" gets VisibilidadeDePreco1 true,
        /// VisibilidadeDePreco2 false, Foto2 "nophotoproduto.png" and ButtonAddChangeText1 "Ativar
        /// oferta".
        /// </summary>
        private async void LoadOffers()
        {
            
            IsRefreshing = true;

           // A new collection is assigned rather than cleared, so the view shows an empty list
           // while the request is running.
           ProductsToYou = new ObservableCollection<ProdutosAll>();

                    // Sends the base URL joined with the endpoint name together with
                    // GlobalVariablesClass.id_criptGlobal; the null checks below cover a missing
                    // result.
                    var Retorno = await _offerYouService.GetPersonOfferOld(GlobalVariablesClass.urlPrilarex + "retorna_ofertas_para_voce",GlobalVariablesClass.id_criptGlobal);

                    var Message = Retorno?.Mensagem;
                    
                    // A null result shows SemProduto; a null Destaque fills the featured offer from
                    // an empty one and keeps its box hidden, and a null ProdutosParaVoce leaves
                    // only the featured offer.
                    if(Retorno != null)
                    {
                        List<ProdutosAll> ListProducts = Retorno.ProdutosParaVoce;

                         Destaques _destaque = Retorno.Destaque ?? new Destaques();

                        Status = _destaque.Status;
                        Tipo_Botao = _destaque.Tipo_Botao;
                        Foto = _destaque.Foto;
                        Preco_de = _destaque.De_preco;
                        Preco_por = _destaque.Por_preco;
                        Observacao = _destaque.Observacao;
                        Nome = _destaque.Nome;
                        IdDestaque =  _destaque.Id;
                        CodigoDestaque = _destaque.Codigo;
                        Quantidade_Carrinho = _destaque.Quantidade_Carrinho;
                        Carrinho = _destaque.Carrinho;

                        // Only the exact string "true" hides the featured cart button; null,
                        // "false" or "True" all leave it visible.
                        if(Carrinho == "true")
                        {
                            VisivelBtnCarrinho = false;
                            
                            Carrinho = Carrinho;
                        }
                        else
                        {
                            VisivelBtnCarrinho = true;
                           
                            Carrinho = Carrinho;
                        }

                        // A null or empty featured photo is replaced by the bundled placeholder
                        // image name.
                        if(string.IsNullOrEmpty(Foto))
                        {
                            Foto = "nophotoproduto.png";
                        }

                        // Code "1" gives the text "Ativar oferta" and anything else, null
                        // included, gives "Adicionar na lista". statusBotao keeps the raw code in
                        // both cases.
                        if(Tipo_Botao == "1")
                        {
                            Botao_Destaque = "Ativar oferta";
                            statusBotao = Tipo_Botao;
                        }
                        else
                        {
                            Botao_Destaque = "Adicionar na lista";
                            statusBotao = Tipo_Botao;
                        }

                        if(ListProducts != null)
                        {
                            // Each server row is copied into a new ProdutosAll instead of being
                            // added as is, so the added item carries the computed photo, text and
                            // visibility fields next to the server values.
                            foreach (ProdutosAll p in ListProducts)
                            {
                                // Each side's 'from' price label is visible only when that side's
                                // De_preco value is non-empty.
                                if(!string.IsNullOrEmpty(p.De_preco1))
                                {
                                    _dePrecoOut1 = p.De_preco1;
                                    _visibilidadeLabelDe_preco1 = true;
                                }
                                else
                                {
                                    _visibilidadeLabelDe_preco1 = false;
                                }
                                if(!string.IsNullOrEmpty(p.De_preco2))
                                {
                                    _dePrecoOut2 = p.De_preco2;
                                    _visibilidadeLabelDe_preco2 = true;
                                }
                                else
                                {
                                    _visibilidadeLabelDe_preco2 = false;
                                }

                                // A side's column ends visible when its Por_preco value is
                                // non-empty and hidden when it is null or empty.
                                if(!string.IsNullOrEmpty(p.Por_preco1))
                                {
                                    _visibilidadeColuna1 = true;
                                    _visibilidadeColuna1 = true;
                                }
                                else
                                {
                                    _visibilidadeColuna1 = true;
                                    _visibilidadeColuna1 = false;
                                }
                                if(!string.IsNullOrEmpty(p.Por_preco2))
                                {
                                    _visibilidadeColuna2 = true;
                                }
                                else
                                {
                                    _visibilidadeColuna2 = false;
                                }

                                // Missing photos on either side fall back to the same placeholder
                                // used for the featured offer.
                                if(!string.IsNullOrEmpty(p.Foto1))
                                {
                                    _foto1Default = p.Foto1;
                                }
                                else
                                {
                                    _foto1Default = "nophotoproduto.png";
                                }
                                if(!string.IsNullOrEmpty(p.Foto2))
                                {
                                    _foto2Default = p.Foto2;
                                }
                                else
                                {
                                    _foto2Default = "nophotoproduto.png";
                                }

                                // Same text rule as the featured button, applied separately to the
                                // left and right products.
                                if(p.Tipo_Botao1 == "1")
                                {
                                    textbutton1 = "Ativar oferta";
                                    statusBotao1 = p.Tipo_Botao1;
                                }
                                else
                                {
                                    textbutton1 = "Adicionar na lista";
                                    statusBotao1 = p.Tipo_Botao1;
                                }
                                if(p.Tipo_Botao2 == "1")
                                {
                                    textbutton2 = "Ativar oferta";
                                    statusBotao2 = p.Tipo_Botao2;
                                }
                                else
                                {
                                    textbutton2 = "Adicionar na lista";
                                    statusBotao2 = p.Tipo_Botao2;
                                }

                                // The cart button of each side is hidden only when that side's
                                // Carrinho string is exactly "true".
                                if(p.Carrinho1 == "true")
                                {
                                    VisivelBtnCarrinho1 = false;
                                }
                                else
                                {
                                    VisivelBtnCarrinho1 = true;
                                }
                                if(p.Carrinho2 == "true")
                                {
                                    VisivelBtnCarrinho2 = false;
                                }
                                else
                                {
                                    VisivelBtnCarrinho2 = true;
                                }
                    // Ids, names, prices, quantities and cart strings are copied unchanged;
                    // photos, texts and visibility flags take the values just computed for this
                    // row.
                    ProductsToYou.Add(new ProdutosAll()
                    {
                        Id1 = p.Id1,
                        Codigo1 = p.Codigo1,
                        Nome1 = p.Nome1,
                        De_preco1 = p.De_preco1,
                        Por_preco1 = p.Por_preco1,
                        Observacao1 = p.Observacao1,
                        Status1 = p.Status1,
                        Tipo_Botao1 = p.Tipo_Botao1,
                        Foto1 = _foto1Default,
                        Id2 = p.Id2,
                        Codigo2 = p.Codigo2,
                        Nome2 = p.Nome2,
                        De_preco2 = p.De_preco2,
                        Por_preco2 = p.Por_preco2,
                        Observacao2 = p.Observacao2,
                        Status2 = p.Status2,
                        Tipo_Botao2 = p.Tipo_Botao2,
                        Foto2 = _foto2Default,
                        VisibilidadeDePreco1 = _visibilidadeLabelDe_preco1,
                        VisibilidadeDePreco2 = _visibilidadeLabelDe_preco2,
                        Coluna1Visivel = _visibilidadeColuna1,
                        Coluna2Visivel = _visibilidadeColuna2,
                        ButtonAddChangeText1 = textbutton1,
                        ButtonAddChangeText2 = textbutton2,
                        Quantidade_Carrinho1 = p.Quantidade_Carrinho1,
                        Quantidade_Carrinho2 = p.Quantidade_Carrinho2,
                        Carrinho1 = p.Carrinho1,
                        Carrinho2 = p.Carrinho2,
                        VisivelBtnCarrinho1 = VisivelBtnCarrinho1,
                        VisivelBtnCarrinho2 = VisivelBtnCarrinho2

                    });

                            // This runs once for each added row, so when the row list is null or
                            // empty, VisiBox keeps the value it had before this load.
                            VisiBox = Retorno.Destaque != null;
                            VisiPor = true;
                            VisiLike = true;
                            VisiButton = true;

                        }
                       
                
                }
                   
               
               }
                else
                {
                    // With a null result the list stays empty and only this message and Visivel
                    // change; the featured properties keep their previous values.
                    SemProduto = "Produto(s) não localizados tente novamente!";
                    Visivel = true;
                }
            
            IsRefreshing = false;
        }
        /// <summary>
        /// Sends the featured offer to the server shopping list with quantity 1, passed as the
        /// string "1". It uses the code given by the command together with the featured Nome. A
        /// Message of exactly "true" shows a toast; any other message is only written to the
        /// console.
        /// </summary>
        private async void AddShopListDestaque(string Codigo)
        {
          

            string CodigoProduto = Codigo;
            string NomeProduto = Nome;
            int Quantidade = 1;
            
            // The customer id here comes from Settings.IdCripCad, not from the
            // GlobalVariablesClass id used to load the offers.
            string id_cript_cad = Prilarex.Helpers.Settings.IdCripCad;
            

            var DataDestaque = await _shoppingCartService.AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras",id_cript_cad,CodigoProduto,NomeProduto,Quantidade.ToString());

            if(DataDestaque.Message == "true")
            {
                _dialogService.ShowToast("Adicionado no carrinho");

            }
            else
            {
                Console.WriteLine("Erro" + DataDestaque.Message);
            }
        }
        /// <summary>
        /// Saves the left product of a row to the local SQLite shopping list with quantity 1.
        /// </summary>
        private async void AddShopList1(ProdutosAll data)
        {

            var newShop = new ListShop
            {
                Name = data.Nome1,
                Quantity = "1",
                CodeNumber = data.Codigo1,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto1
            };

            // The toast is shown only after the repository call has completed.
            await App.ShopRepository.AddNewProductAsync(newShop);

            _dialogService.ShowToast("Adicionado a Lista de Compras!");

        }
        /// <summary>
        /// Same as AddShopList1, but for the right product of the row, using the fields suffixed 2.
        /// </summary>
        private async void AddShopList2(ProdutosAll data)
        {

            var newShop = new ListShop
            {
                Name = data.Nome2,
                Quantity = "1",
                CodeNumber = data.Codigo2,
                Imagem_check = "checkboxvazioverde.svg",
                ProductImage = data.Foto2
            };

            await App.ShopRepository.AddNewProductAsync(newShop);

            _dialogService.ShowToast("Adicionado a Lista de Compras!");

        }
        /// <summary>
        /// Opens the shopping list page through the navigation service provided by ViewModelBase.
        /// </summary>
        private async void GoToListShop()
        {
            await _navigationService.NavigateToAsync<ShopListViewModel>();
        }

        /// <summary>
        /// Posts a like for the left product's Id1 to the like endpoint with type "produto_encarte"
        /// and the Settings.IdCripCad id. The service result is not checked, and nothing on screen
        /// changes.
        /// </summary>
        private async void LikeTapped1(ProdutosAll dados)
        {

            var IdProduto = dados.Id1;
            var NomeProduto = dados.Nome1;

            string id_cript_cad = Prilarex.Helpers.Settings.IdCripCad;

                await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", id_cript_cad, IdProduto, "produto_encarte");

        }
        /// <summary>
        /// Same as LikeTapped1, but for the right product's Id2.
        /// </summary>
        private async void LikeTapped2(ProdutosAll dados)
        {
            var IdProduto = dados.Id2;
            var NomeProduto = dados.Nome2;

            string id_cript_cad = Prilarex.Helpers.Settings.IdCripCad;

                await _likeService.LikeOffer(GlobalVariablesClass.urlPrilarex + "like", id_cript_cad, IdProduto, "produto_encarte");

        }


    }
}
