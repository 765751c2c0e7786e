/*
 * Collects the delivery or pickup address and the preferred store for an order, saves them to the
 * server and, once the user accepts the freight price it returns, moves on to
 * InformationsViewModel with the temporary order id. The constructor starts LoadDeliveryPlace,
 * which checks connectivity, fills the store picker and pre-fills the address fields and preferred
 * store from the customer's saved address. CepSearch replaces the address fields from a
 * postal-code lookup, and MarcarLoja toggles the pickup flag together with its checkbox image.
 * InformationsPageViewModel validates the fields in a fixed order, stopping at the first failure
 * with a message, then sends everything to the save endpoint.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models.Delivery;
using Prilarex.Services.Delivery;
using GalaSoft.MvvmLight.Command;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.ViewModels.Delivery
{
    public class DeliveryPlaceViewModel : Base.ViewModelBase
    {
        private readonly IDeliveryPlace _deliveryPlaceService;

        /// <summary>
        /// Holds the checkbox image file name; MarcarLoja compares against it to tell the current
        /// state of the pickup box.
        /// </summary>
        private string _imgCheck;

        private string _cep;
        private string _estado;
        private string _cidade;
        private string _bairro;
        private string _endereco;
        private string _numero;
        private string _complemento;
        private string _pontoreferencia;
        private string _lojapreferencia;
        private string _idlojapreferencia;
        private string _retirar_na_loja;
        private string _preco;
        private bool _visibleFrete;

        private Models.Delivery.DeliveryPlaceShopsClass.Loja _selectedLoja;
        private ObservableCollection<Models.Delivery.DeliveryPlaceShopsClass.Loja> _pickerListShops;

        /// <summary>
        /// Set from the save response and passed as the navigation parameter to
        /// InformationsViewModel.
        /// </summary>
        public string id_pedido_temporiario;

        /// <summary>
        /// The store id actually sent on save: the store picked in this session if any, otherwise
        /// the one from the saved address.
        /// </summary>
        public string loja_idpreferencia;
        /// <summary>
        /// Pickup flag sent on save: "1" when the box is checked, "2" when unchecked or never
        /// touched.
        /// </summary>
        public string retirar_na_loja;
        public string loja_preferencia;
        /// <summary>
        /// Preferred store id from the customer's saved address, used only when no store was picked
        /// in this session.
        /// </summary>
        public string retorno_idlojapreferencia;

        public string Imagem_check
        {
            get { return _imgCheck; }
            set { SetValue(ref _imgCheck, value); }
        }

        public bool VisibleFrete
        {
            get { return _visibleFrete; }
            set { SetValue(ref _visibleFrete, value); }
        }

        public string Cep
        {
            get { return _cep; }
            set { SetValue(ref _cep, value); }
        }

        public string Estado
        {
            get { return _estado; }
            set { SetValue(ref _estado, value); }
        }


        public string Cidade
        {
            get { return _cidade; }
            set { SetValue(ref _cidade, value); }
        }

        public string Bairro
        {
            get { return _bairro; }
            set { SetValue(ref _bairro, value); }
        }

        public string Endereco
        {
            get { return _endereco; }
            set { SetValue(ref _endereco, value); }
        }

        public string Numero
        {
            get { return _numero; }
            set { SetValue(ref _numero, value); }
        }

        public string Complemento
        {
            get { return _complemento; }
            set { SetValue(ref _complemento, value); }
        }

        public string Ponto_Referencia
        {
            get { return _pontoreferencia; }
            set { SetValue(ref _pontoreferencia, value); }
        }


        public string Retirar_na_Loja
        {
            get { return _retirar_na_loja; }
            set { SetValue(ref _retirar_na_loja, value); }
        }

        public string Preco
        {
            get { return _preco; }
            set { SetValue(ref _preco, value); }
        }

        public ObservableCollection<Models.Delivery.DeliveryPlaceShopsClass.Loja> PickerListShops
        {
            get { return _pickerListShops; }
            set { SetValue(ref _pickerListShops, value); }
        }

        public Models.Delivery.DeliveryPlaceShopsClass.Loja SelectedLoja
        {
            get { return _selectedLoja; }
            set
            {
                SetValue(ref _selectedLoja, value);
                // Choosing a store copies its Id into IdLojaPreferencia, which then takes priority
                // over the saved-address store on save.
                IdLojaPreferencia = _selectedLoja.Id;
            }
        }

        public string Loja_Preferencia
        {
            get { return _lojapreferencia; }
            set { SetValue(ref _lojapreferencia, value); }
        }

        public string IdLojaPreferencia
        {
            get { return _idlojapreferencia; }
            set { SetValue(ref _idlojapreferencia, value); }
        }

        

        public ICommand MarcarLojaCommand => new RelayCommand(MarcarLoja);
        public ICommand InformationsCommand => new RelayCommand(InformationsPageViewModel);
        /// <summary>
        /// The command parameter string is used as the postal code to look up.
        /// </summary>
        public ICommand CepCommand => new RelayCommand<string>(CepSearch);


        public DeliveryPlaceViewModel(IConnectionService connectionService, INavigationService navigationService,
            IDialogService dialogService, IDeliveryPlace deliveryPlace) : base(connectionService, navigationService,
            dialogService)
        {
            _deliveryPlaceService = deliveryPlace;
            PickerListShops = new ObservableCollection<Models.Delivery.DeliveryPlaceShopsClass.Loja>();

            // Not awaited, so the constructor returns before the stores and the address arrive.
            LoadDeliveryPlace();
        }

        private async Task LoadDeliveryPlace()
        {
            // Encrypted customer id from settings, sent with both requests below.
            var idcript = Settings.IdCripCad;

            var checkConnection = await _connectionService.CheckConnection();
            // Without a connection only a 10-second toast is shown, and the picker and fields stay
            // empty.
            if (!checkConnection.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                //Apresenta os inputs fixos
                VisibleFrete = false;
                // Starts unchecked; retirar_na_loja stays null until MarcarLoja runs, and save
                // then sends null as "2".
                Imagem_check = "checkboxvazioverde.svg";
                //Apresenta os inputs fixos

                //Lojas

                var shops = await _deliveryPlaceService.GetSearchShops(
                    GlobalVariablesClass.urlPrilarex + "retorna_lojas_delivery", idcript);

                // A null shops response leaves the picker empty with no message.
                if (shops != null)
                {
                    foreach (var shop in shops.ShopsCollection)
                    {
                        PickerListShops.Add(new Models.Delivery.DeliveryPlaceShopsClass.Loja
                        {
                            Id = shop.Id,
                            Nome = shop.Nome
                        });
                    }
                }

                //Lojas

                //Retorna o endereço do Cliente
                var address = await _deliveryPlaceService.ReturnAddress(
                    GlobalVariablesClass.urlPrilarex + "retorna_endereco_cliente", idcript);

                // Address fields are filled only when the server answers "true"; otherwise they
                // stay empty for the user to type or look up.
                if (address != null && address.Mensagem == "true")
                {
                    Cep = address.Cep;
                    Estado = address.Estado;
                    Cidade = address.Cidade;
                    Bairro = address.Bairro;
                    Endereco = address.Endereco;
                    Numero = address.Numero;
                    Complemento = address.Complemetno;
                    Ponto_Referencia = address.Ponto_Referencia;

                    Loja_Preferencia = address.Nome_Loja_Preferencia;
                    // Both the store name (for display) and its id are kept; the id feeds the
                    // fallback in InformationsPageViewModel.
                    retorno_idlojapreferencia = address.Loja_Preferencia;
                }
            
                //Retorna o endereço do Cliente
            }
        }

        private void MarcarLoja()
        {
            // Any image value other than the unchecked one counts as checked, so the toggle then
            // flips to unchecked and "2".
            if (Imagem_check == "checkboxvazioverde.svg")
            {
                Imagem_check = "checkboxcheioverde.svg";
                retirar_na_loja = "1";
            }
            else
            {
                Imagem_check = "checkboxvazioverde.svg";
                retirar_na_loja = "2";
            }
        }

        private async void CepSearch(string cep)
        {
            var idcript = Prilarex.Helpers.Settings.IdCripCad;

            var dados = await _deliveryPlaceService.GetSearchCep(
                GlobalVariablesClass.urlPrilarex + "busca_cep", idcript, cep);


            // A null response ends the lookup silently, with no message.
            if (dados == null)
            {
                return;
            }
            var mensagem = dados.Mensagem;
            var retorno = dados.Retorno;
            // Result is cast with as, so a Result of another type gives null here.
            var result = dados.Result as Models.Delivery.SearchCepClass;

            // Numero and Ponto_Referencia are not touched by the lookup and keep what the user
            // typed.
            if (mensagem == "true")
            {
                Cep = result.Cep;
                Estado = result.Estado;
                Cidade = result.Cidade;
                Bairro = result.Bairro;
                Endereco = result.Endereco;
                Complemento = result.Complemento;
            }
            else
            {
                // On a non-"true" answer the server's Retorno text is shown as is.
                await _dialogService.ShowMessage("Local para entrega/retirada", retorno);
            }
        }


        private async void InformationsPageViewModel()
        {
            // The store picked in this session wins; otherwise the one loaded from the saved
            // address is used.
            if (string.IsNullOrEmpty(IdLojaPreferencia))
            {
                loja_idpreferencia = retorno_idlojapreferencia;
            }
            else
            {
                loja_idpreferencia = IdLojaPreferencia;
            }

            var idcript = Settings.IdCripCad;

            // Checks run in the order store, Cep, Numero, Ponto_Referencia, and the first empty
            // one shows its message and stops; Estado, Cidade, Bairro, Endereco and Complemento
            // are not checked.
            if (string.IsNullOrEmpty(loja_idpreferencia))
            {
                await _dialogService.ShowMessage("Erro", "Você deve escolher sua Loja desejada.");
                return;
            }

            if (string.IsNullOrEmpty(Cep))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu Cep.");
                return;
            }

            if (string.IsNullOrEmpty(Numero))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu Numero.");
                return;
            }

            if (string.IsNullOrEmpty(Ponto_Referencia))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu Ponto de Referência.");
                return;
            }

            // A never-toggled checkbox means delivery, so a null flag is sent as "2".
            if (string.IsNullOrEmpty(retirar_na_loja))
            {
                retirar_na_loja = "2";
            }

            // All values go to adiciona_endereco_cliente positionally in this fixed order.
            var delivery = await _deliveryPlaceService.DeliveryPlaceSave(
                GlobalVariablesClass.urlPrilarex + "adiciona_endereco_cliente", idcript, Cep, Estado, Cidade, Bairro,
                Endereco, Numero, Complemento, Ponto_Referencia, loja_idpreferencia, retirar_na_loja);

            // A null response ends the command with no message.
            if (delivery != null)
            {
                var mensagem = delivery.Mensagem;
                var retorno = delivery.Retorno;
                var result = delivery.Result as Models.Delivery.DeliveryPlaceSaveClass;

                if (mensagem == "true")
                {
						// Price and temporary order id come from Result and are stored even if the
						// user then declines the price.
						Preco = result.Preco;
						id_pedido_temporiario = result.Id_pedido_Temporiario;
                    // The price is shown in a confirm dialog; only acceptance shows the freight
                    // and moves on to the next page.
                    if (await _dialogService.ShowConfirm("Total do Frete: ", Preco))
                    {
                        VisibleFrete = true;
                        await _navigationService.NavigateToAsync<InformationsViewModel>(id_pedido_temporiario);
                    }
                }
                else
                {
						await _dialogService.ShowMessage("Local para entrega/retirada",
							retorno);
				}
            }
        }
    }
}
