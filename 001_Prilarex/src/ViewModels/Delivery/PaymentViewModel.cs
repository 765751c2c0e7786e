/*
 * Lists the payment methods for an order, lets the user pick one or register a credit card, and
 * submits the chosen method for that order. InitializeAsync keeps the order id from the navigation
 * data in Id_Pedido_Temp and calls LoadPayment, which fills ListMetodo from the server;
 * RefreshCommand clears the list and loads it again. Picking a method through CreditChoicedCommand
 * or SelectedItem stores its Valor in MetodoPagamento, and CreditChoicedMethod also moves the
 * filled marker to it. ConfirmPayment sends MetodoPagamento with the order id and opens
 * OrderViewModel on success. IsVisible controls the card form, which SaveCreditCart validates and
 * submits before reloading the method list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Acr.UserDialogs;
using Prilarex.Models.Delivery;

namespace Prilarex.ViewModels.Delivery
{
    public class PaymentViewModel : ViewModelBase
    {
        /// <summary>
        /// Injected service used for all three server calls: loading methods, adding a card and
        /// selecting a method.
        /// </summary>
        private readonly IPayment _payment;

        /// <summary>
        /// Created once in the constructor. Each load appends to this same collection, which is why
        /// RefreshListMetodo clears it first.
        /// </summary>
        private ObservableCollection<Metodo> _listMetodo;
        public ObservableCollection<Metodo> ListMetodo
        {
            set
            {
                SetValue(ref _listMetodo, value);
            }
            get
            {
                return _listMetodo;
            }
        }

        /// <summary>
        /// LoadPayment sets this false after the connectivity check passes; no code in this class
        /// sets it true.
        /// </summary>
        private bool _visiblecardnumber;
        public bool VisibleCardNumber
        {
            set
            {
                SetValue(ref _visiblecardnumber, value);
            }
            get
            {
                return _visiblecardnumber;
            }
        }
        private string _cartaocredito;
        public string CartaoCredito
        {
            set
            {
                SetValue(ref _cartaocredito, value);
            }
            get
            {
                return _cartaocredito;
            }
        }
        private string _cartaodebito;
        public string CartaoDebito
        {
            set
            {
                SetValue(ref _cartaodebito, value);
            }
            get
            {
                return _cartaodebito;
            }
        }
        private string _cartaoalelo;
        public string CartaoAlelo
        {
            set
            {
                SetValue(ref _cartaoalelo, value);
            }
            get
            {
                return _cartaoalelo;
            }
        }
        private string _dinheiro;
        public string Dinheiro
        {
            set
            {
                SetValue(ref _dinheiro, value);
            }
            get
            {
                return _dinheiro;
            }
        }
        /// <summary>
        /// Filled from the navigation data in InitializeAsync and sent as the order id by
        /// ConfirmPayment.
        /// </summary>
        public string Id_Pedido_Temp;

        private string _imgCheck;
        public string Imagem_check
        {
            set
            {
                SetValue(ref _imgCheck, value);
            }
            get
            {
                return _imgCheck;
            }
        }

        /// <summary>
        /// Holds the Valor of the chosen method. ConfirmPayment refuses to proceed while it is null
        /// or empty.
        /// </summary>
        private string _metodopagamento;
        public string MetodoPagamento
        {
            set
            {
                SetValue(ref _metodopagamento, value);
            }
            get
            {
                return _metodopagamento;
            }
        }
        private Metodo _selectedItem;
        /// <summary>
        /// The setter reads Valor from the new item, so any assigned value must be a non-null
        /// Metodo. Unlike CreditChoicedMethod, it does not move the selection marker.
        /// </summary>
        public Metodo SelectedItem
        {
            set
            {
                SetValue(ref _selectedItem, value);
                MetodoPagamento = _selectedItem.Valor;
            }
            get { return _selectedItem; }
        }
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            set
            {
                SetValue(ref _isRefreshing, value);
            }
            get
            {
                return _isRefreshing;
            }
        }
        /// <summary>
        /// Controls the card form popup. It is hidden at the start of every LoadPayment and after a
        /// card is saved successfully.
        /// </summary>
        private bool _isVisible;
        public bool IsVisible
        {
            set
            {
                SetValue(ref _isVisible, value);
            }
            get
            {
                return _isVisible;
            }
        }
        /// <summary>
        /// The fields from Nome through CVC back the card form. SaveCreditCart requires each of
        /// them to be non-empty and sends them exactly as typed.
        /// </summary>
        private string _nome;
        public string Nome
        {
            set
            {
                SetValue(ref _nome, value);
            }
            get
            {
                return _nome;
            }
        }
        private string _cpf;
        public string CPF
        {
            set
            {
                SetValue(ref _cpf, value);
            }
            get
            {
                return _cpf;
            }
        }
        private string _numero;
        public string Numero
        {
            set
            {
                SetValue(ref _numero, value);
            }
            get
            {
                return _numero;
            }
        }
        private string _validade;
        public string Validade
        {
            set
            {
                SetValue(ref _validade, value);
            }
            get
            {
                return _validade;
            }
        }
        private string _cvc;
        public string CVC
        {
            set
            {
                SetValue(ref _cvc, value);
            }
            get
            {
                return _cvc;
            }
        }

        public ICommand PopUpPaymentCreditCartCommand
        {
            get
            {
                return new RelayCommand(PopUpPaymentCreditCart);
            }
        }

        public ICommand ClosePopUpPaymentCreditCartCommand
        {
            get
            {
                return new RelayCommand(ClosePopUpPaymentCreditCart);
            }
        }

        /// <summary>
        /// Takes the tapped Metodo as the command parameter.
        /// </summary>
        public ICommand CreditChoicedCommand
        {
            get
            {
                return new RelayCommand<Metodo>(CreditChoicedMethod);
            }
        }

        public ICommand ConfirmPaymentCommand
        {
            get
            {
                return new RelayCommand(ConfirmPayment);
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(RefreshListMetodo);
            }
        }

        public ICommand SaveCreditCartCommand
        {
            get
            {
                return new RelayCommand(SaveCreditCart);
            }
        }

        public PaymentViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IPayment payment) : base(connectionService, navigationService, dialogService)
        {
            _payment = payment;
            ListMetodo = new ObservableCollection<Metodo>();
        }

        /// <summary>
        /// data.ToString() requires non-null navigation data; the resulting text becomes the order
        /// id.
        /// </summary>
        public async override Task InitializeAsync(object data)
        {
            this.Id_Pedido_Temp = data.ToString();

            await LoadPayment();
        }

        /// <summary>
        /// Clears before loading because LoadPayment only appends; without the Clear, every method
        /// would appear twice. Being async void, callers cannot await it.
        /// </summary>
        private async void RefreshListMetodo()
        {
            if (ListMetodo != null)
            {
                ListMetodo.Clear();
            }
            await LoadPayment();
        }

        /// <summary>
        /// Hides the card popup and marks the list as refreshing before the network work starts.
        /// </summary>
        private async Task LoadPayment()
        {
            IsRefreshing = true;
            IsVisible = false;
            var connection = await _connectionService.CheckConnection();
            if (!(connection.IsSuccess))
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_metodo_pagamento";

                string idcript = Settings.IdCripCad;
                Response responpayment = await _payment.GetReturnMethodPayment(url, idcript);

                // A null response adds nothing and shows no message. Mensagem is not checked here,
                // so any non-null response has its MetodoCollection copied.
                if (responpayment != null)
                {
                    foreach (var item in responpayment.MetodoCollection)
                    {
                        // Each entry is copied into a new Metodo. Later marker changes in
                        // CreditChoicedMethod therefore affect these list objects, not the
                        // response objects.
                        ListMetodo.Add(new Metodo
                        {
                            Valor = item.Valor,
                            Titulo = item.Titulo,
                            Descricao = item.Descricao,
                            SecondVisible = item.SecondVisible,
                            VisibleTexto = item.VisibleTexto
                        });
                    }
                }
                VisibleCardNumber = false;
            }
            IsRefreshing = false;
        }

        private void PopUpPaymentCreditCart()
        {
            IsVisible = true;
        }

        private void ClosePopUpPaymentCreditCart()
        {
            IsVisible = false;
        }

        /// <summary>
        /// Fields are checked in form order. The first empty one is reported and stops the save;
        /// only emptiness is tested, not format.
        /// </summary>
        private async void SaveCreditCart()
        {
            // Validando se foi preenchido
            if (String.IsNullOrEmpty(Nome))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir o Nome.");
                return;
            }

            if (String.IsNullOrEmpty(CPF))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir o CPF.");
                return;
            }

            if (String.IsNullOrEmpty(Numero))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir o Numero.");
                return;
            }

            if (String.IsNullOrEmpty(Validade))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir a Validade.");
                return;
            }

            if (String.IsNullOrEmpty(CVC))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir o CVC.");
                return;
            }

            var connection = await _connectionService.CheckConnection();
            if (!(connection.IsSuccess))
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "adiciona_cartao_credito";

                string idcript = Settings.IdCripCad;
                // The five form values are sent together with the stored Settings.IdCripCad value.
                Response respadcartao = await _payment.AddCardCredit(url, idcript, Nome, CPF, Numero, Validade, CVC);

                string mensagem = respadcartao?.Mensagem;
                string retorno = respadcartao?.Retorno;

                if (respadcartao != null)
                {
                    // On success the popup closes and the method list reload starts.
                    // RefreshListMetodo is not awaited, so this method finishes before the new
                    // list arrives.
                    if (mensagem == "true")
                    {
                        IsVisible = false;
                        RefreshListMetodo();
                    }
                    else
                    {
                        // Any reply other than "true" shows the server's Retorno text.
                        await _dialogService.ShowMessage("Selecione o pagamento", retorno);
                    }
                }
            }
        }

        /// <summary>
        /// Example: with list Valor entries "a", "b" and "c", tapping "b" first sets every marker
        /// to "○" and then gives "b" "●". When the tapped Valor is "white", only the first entry is
        /// reset before the match is marked.
        /// </summary>
        private void CreditChoicedMethod(Metodo metodo)
        {
            MetodoPagamento = metodo.Valor;

            if (metodo.Valor != "white")
            {
                // ToList copies the references, so ForEach changes the Metodo objects held in
                // ListMetodo itself.
                ListMetodo.ToList().ForEach(x => x.VisibleTexto = "○");
            }
            else
            {
                ListMetodo[0].VisibleTexto = "○";
            }
            // The match is by Valor, and the first one found is marked. If nothing matches, no
            // entry gets the filled marker.
            var item = ListMetodo.Where(x => x.Valor == metodo.Valor).FirstOrDefault();
            if (item != null)
            {
                item.VisibleTexto = "●";
            }
        }

        /// <summary>
        /// Requires a chosen method. The method and order id are copied into locals before any
        /// await, so those values are the ones sent.
        /// </summary>
        private async void ConfirmPayment()
        {
            if (String.IsNullOrEmpty(MetodoPagamento))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir o Método de pagamento.");
                return;
            }

            string methodpayment = MetodoPagamento;
            string id_pedido = Id_Pedido_Temp;

            var connection = await _connectionService.CheckConnection();
            if (!(connection.IsSuccess))
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "seleciona_metodo_pagamento";

                string idcript = Settings.IdCripCad;
                Response respselectmethod = await _payment.GetSelectMethodPayment(url, idcript, id_pedido, methodpayment);

                string mensagem = respselectmethod?.Mensagem;
                string retorno = respselectmethod?.Retorno;

                if (respselectmethod != null)
                {
                    if (mensagem == "true")
                    {
                        // Navigation to the order page happens only when the server answers
                        // "true".
                        await _navigationService.NavigateToAsync<OrderViewModel>();
                    }
                    else
                    {
                        await _dialogService.ShowMessage("Selecione o pagamento", retorno);
                    }
                }
            }
        }
    }
}
