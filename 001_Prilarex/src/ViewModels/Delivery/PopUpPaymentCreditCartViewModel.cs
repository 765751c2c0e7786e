/*
 * Saves a new credit card entered in a popup form and returns to the previous page on success.
 * SaveCreditCart checks connectivity and sends Nome, CPF, Numero, Validade and CVC with the stored
 * Settings.IdCripCad value to the card endpoint. On a "true" reply it navigates back and then
 * publishes a "SaveCreditCart" message through MessagingCenter with the reply text as argument.
 */
using System;
using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace Prilarex.ViewModels.Delivery
{
    public class PopUpPaymentCreditCartViewModel : ViewModelBase
    {
        private readonly IPayment _payment;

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

        public ICommand SaveCreditCartCommand
        {
            get
            {
                return new RelayCommand(SaveCreditCart);
            }
        }

        public PopUpPaymentCreditCartViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IPayment payment) : base(connectionService, navigationService, dialogService)
        {
            _payment = payment;
        }

        /// <summary>
        /// The form values are sent without any emptiness check. A null response or any reply other
        /// than "true" leaves the page open with no message.
        /// </summary>
        private async void SaveCreditCart()
        {
            var connection = await _connectionService.CheckConnection();
            if (!(connection.IsSuccess))
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "adiciona_cartao_credito";

                string idcript = Settings.IdCripCad;
                Response respadcartao = await _payment.AddCardCredit(url, idcript, Nome, CPF, Numero, Validade, CVC);

                string mensagem = respadcartao?.Mensagem;

                if (respadcartao != null)
                {
                    if (mensagem == "true")
                    {
                        // The back navigation is awaited before the message is sent. Because the
                        // sender is typed as object, a subscriber must subscribe with object as
                        // the sender type and string as the argument type to receive it.
                        await _navigationService.NavigateBackAsync();
                        MessagingCenter.Send(this as object, "SaveCreditCart", mensagem);
                    }
                }
            }
        }
    }
}
