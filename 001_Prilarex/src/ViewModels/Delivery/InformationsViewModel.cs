/*
 * Lets the user choose a product-substitution preference, a delivery date and time slot, and a
 * note for a temporary order, then saves them and moves on to PaymentViewModel. InitializeAsync
 * receives the temporary order id from the delivery-place step, and LoadInformatios fills the
 * substitution and date pickers from one request. Choosing a date sends a MessagingCenter
 * "DataEntrega" message from the SelectedDataEntrega setter; the subscription made in
 * LoadInformatios answers it by fetching that date's time slots and refilling the time picker.
 * Next validates substitution and date, then posts all choices to the save endpoint.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models.Delivery;
using Prilarex.Services.Delivery;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels.Delivery
{
    public class InformationsViewModel : Base.ViewModelBase
    {
        private readonly IInformations _informations;

        private ObservableCollection<SubstituicaoProduto> _pickerListSubstituicao_Produtos;
        private ObservableCollection<DataEntrega> _pickerListDataEntrega;
        private ObservableCollection<Horario> _pickerListHorarioEntrega;


        private SubstituicaoProduto _selectedSubstituicaoProduto;
        private DataEntrega _selectedDataEntrega;
        private Horario _selectedHorarioEntrega;

        private string _substituicaoProduto;
        private string _indexDataEntrega;
        private int _indexHorarioEntrega;
        private string _dataEntrega;
        private string _horarioEntrega;
        private string _textoimportante;
        private string _observacao;

        /// <summary>
        /// Set only by the "DataEntrega" message handler to the chosen date's Texto; Next validates
        /// and sends this field, not DataEntrega.
        /// </summary>
        public string DateDelivery;
        /// <summary>
        /// Copied from HorarioEntrega at the start of Next, and may be null since a time slot is
        /// not checked.
        /// </summary>
        public string HourDelivery;

        /// <summary>
        /// Temporary order id, stored after a successful connection check; it goes with each
        /// time-slot lookup and the save, and on to PaymentViewModel.
        /// </summary>
        public string Id_Pedido_Temp;
        

        public ObservableCollection<SubstituicaoProduto> PickerListSubstituicao_Produtos
        {
            get { return _pickerListSubstituicao_Produtos; }
            set { SetValue(ref _pickerListSubstituicao_Produtos, value); }
        }

        public ObservableCollection<DataEntrega> PickerListDataEntrega
        {
            get { return _pickerListDataEntrega; }
            set { SetValue(ref _pickerListDataEntrega, value); }
        }

        public ObservableCollection<Horario> PickerListHorarioEntrega
        {
            get { return _pickerListHorarioEntrega; }
            set { SetValue(ref _pickerListHorarioEntrega, value); }
        }


        public SubstituicaoProduto SelectedSubstituicao_Produtos
        {
            get { return _selectedSubstituicaoProduto; }
            set
            {
                SetValue(ref _selectedSubstituicaoProduto, value);
                // Only the chosen option's Valor is kept, for validation and saving.
                SubstituicaoProduto = _selectedSubstituicaoProduto.Valor;
            }
        }

        public DataEntrega SelectedDataEntrega
        {
            get { return _selectedDataEntrega; }
            set
            {
                SetValue(ref _selectedDataEntrega, value);
                // The date's Texto, not its Valor, becomes DataEntrega and is what reaches the
                // server as the delivery date.
                DataEntrega = _selectedDataEntrega.Texto;
                // The sender is this instance, and the subscription in LoadInformatios only
                // accepts messages from this view model.
                MessagingCenter.Send<object, string>(this, "DataEntrega", DataEntrega);
            }
        }

        public Horario SelectedHorarioEntrega
        {
            get { return _selectedHorarioEntrega; }
            set
            {
                // A repeated value skips the update of HorarioEntrega; a picker reset to null, as
                // when a new date's slots load, clears it.
                if (_selectedHorarioEntrega != value)
                {
                	SetValue(ref _selectedHorarioEntrega, value);
                	_selectedHorarioEntrega = value;
                	HorarioEntrega = _selectedHorarioEntrega?.Valor;
                }
                else
                {
                	_selectedHorarioEntrega = value;
                }
            }
        }

        public string SubstituicaoProduto
        {
            get { return _substituicaoProduto; }
            set { SetValue(ref _substituicaoProduto, value); }
        }

        public string IndexDataEntrega
        {
            get { return _indexDataEntrega; }
            set { SetValue(ref _indexDataEntrega, value); }
        }

        public int IndexHorarioEntrega
        {
            get { return _indexHorarioEntrega; }
            set { SetValue(ref _indexHorarioEntrega, value); }
        }

        public string DataEntrega
        {
            get { return _dataEntrega; }
            set { SetValue(ref _dataEntrega, value); }
        }

        public string HorarioEntrega
        {
            get { return _horarioEntrega; }
            set { SetValue(ref _horarioEntrega, value); }
        }

        public string Texto_Importante
        {
            get { return _textoimportante; }
            set { SetValue(ref _textoimportante, value); }
        }


        public string Observacao
        {
            get { return _observacao; }
            set { SetValue(ref _observacao, value); }
        }

        public ICommand NextCommand => new RelayCommand(Next);


        public InformationsViewModel(IConnectionService connectionService, INavigationService navigationService,
            IDialogService dialogService, IInformations informations) : base(connectionService, navigationService,
            dialogService)
        {
            _informations = informations;
            PickerListSubstituicao_Produtos = new ObservableCollection<SubstituicaoProduto>();
            PickerListDataEntrega = new ObservableCollection<DataEntrega>();
            PickerListHorarioEntrega = new ObservableCollection<Horario>();
        }

        public override async Task InitializeAsync(object data)
        {
            //Recebe os dados da pagina DeliveryPlaceViewModel
            // data must not be null. Its string form is taken as the temporary order id.
            await LoadInformatios(data.ToString());
        }

        private async Task LoadInformatios(string id_pedido)
        {
            var checkConnection = await _connectionService.CheckConnection();
            if (!checkConnection.IsSuccess)
            {
                // Without a connection nothing loads, Id_Pedido_Temp stays unset and no
                // subscription is made, so choosing a date fetches no slots.
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                Id_Pedido_Temp = id_pedido;

                var idcript = Settings.IdCripCad;
                var informacoes = await _informations.GetReturnInformation(
                    GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_informacoes_importantes", idcript);

                if (informacoes != null)
                {
                    // Options are appended to the pickers, not replaced.
                    Texto_Importante = informacoes.TextoImportante;

                    foreach (SubstituicaoProduto b in informacoes.SubstituicaoProdutoCollection)
                    {
                        PickerListSubstituicao_Produtos.Add(new SubstituicaoProduto()
                        {
                            Valor = b.Valor,
                            Texto = b.Texto
                        });
                    }

                    foreach (DataEntrega c in informacoes.DataEntregaCollection)
                    {
                        PickerListDataEntrega.Add(new DataEntrega()
                        {
                            Valor = c.Valor,
                            Texto = c.Texto
                        });
                    }
                }

                // Dropping any earlier subscription first keeps one handler per instance, so a
                // second load does not request the slots twice per date change.
                MessagingCenter.Unsubscribe<object, string>(this, "DataEntrega");
                // idcript and Id_Pedido_Temp are captured here. The handler calls the time-slot
                // service once per date change on this page (the message from this view model only).
                MessagingCenter.Subscribe<object, string>(this, "DataEntrega", async (sender, arg) =>
                {
                    // An exception thrown while fetching or filling the slots is caught below and
                    // dropped with no message.
                    try
                    {
                        // The chosen date is kept even if the slot request then fails.
                        DateDelivery = arg;

                        if (DateDelivery != null)
                        {
                            var horario = await _informations.GetReturnTime(
                                GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_horario_entrega", idcript, DateDelivery,
                                Id_Pedido_Temp);

                            if (horario != null)
                            {
                                var resultHorario = horario.HorarioCollection;
                                var mensagem = horario.Mensagem;
                                var retorno = horario.Retorno;

                                if (mensagem == "true")
                                {
                                    // The slot list is cleared only on a "true" answer; on failure
                                    // the previous date's slots stay in the picker.
                                    PickerListHorarioEntrega.Clear();

                                    foreach (var a in resultHorario)
                                    {
                                        PickerListHorarioEntrega.Add(new Horario()
                                        {
                                            Valor = a.Valor,
                                            Texto = a.Texto
                                        });
                                    }
                                }
                                else
                                {
                                    await _dialogService.ShowMessage("Informações importantes", retorno);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }, this);
            }
        }

        private async void Next()
        {
            // The time slot is taken as is and not validated, so a save can go out without an
            // hour.
            HourDelivery = HorarioEntrega;

            // Substitution is checked before the date; the first empty one shows its message and
            // stops.
            if (string.IsNullOrEmpty(SubstituicaoProduto))
            {
                await _dialogService.ShowMessage("Erro", "Você deve escolher a Substituição de produtos.");
                return;
            }

            if (string.IsNullOrEmpty(DateDelivery))
            {
                await _dialogService.ShowMessage("Erro", "Você deve escolher a Data da entrega.");
                return;
            }

            var idcript = Settings.IdCripCad;
            // Values are sent positionally: order id, substitution Valor, date text, time slot
            // Valor and note.
            var informationsSave = await _informations.InformationSave(
                GlobalClasses.GlobalVariablesClass.urlPrilarex + "adiciona_informacoes_importantes", idcript, Id_Pedido_Temp,
                SubstituicaoProduto, DateDelivery, HourDelivery, Observacao);

            // A null response ends the command with no message; only a "true" answer moves on to
            // payment.
            if (informationsSave != null)
            {
                var mensagem = informationsSave.Mensagem;
                var retorno = informationsSave.Retorno;

                if (mensagem == "true")
                {
                    await _navigationService.NavigateToAsync<PaymentViewModel>(Id_Pedido_Temp);
                }
                else
                {
                    await _dialogService.ShowMessage("Informações importantes", retorno);
                }
            }
        }
    }
}
