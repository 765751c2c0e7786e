/*
 * Shows the tracking steps of one order and the preferred store's name and address, with
 * pull-to-refresh and a link to the order history. InitializeAsync takes the Pedidos passed by
 * navigation, keeps its Id in id_pedido and loads. Refresh clears the step list and reloads with
 * that same id. LoadFollowYourOrder sets IsRefreshing for the whole call, checks connectivity,
 * then calls the tracking endpoint and appends each returned step. PageFollowYourOrder navigates
 * to OrderHistoryViewModel with the stored id.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace Prilarex.ViewModels.Delivery
{
    public class FollowYourOrderViewModel : ViewModelBase
    {
        private readonly IFollowYourOrder _followYourOrder;

        private bool isRefreshing;
        /// <summary>
        /// Set in InitializeAsync; refresh and history navigation both read it, so both need
        /// initialization to have run first.
        /// </summary>
        public string id_pedido;

        private Models.Delivery.Pedidos _pedidosSelected;
        private string _nome_loja_preferencia;
        private string _endereco_loja_preferencia;

        private ObservableCollection<Informacoes> _listInforamacoes;

        public string Nome_Loja_Preferencia
        {
            get { return _nome_loja_preferencia; }
            set
            {
                SetValue(ref _nome_loja_preferencia, value);
            }
        }

        public string Endereco_Loja_Preferencia
        {
            get { return _endereco_loja_preferencia; }
            set
            {
                SetValue(ref _endereco_loja_preferencia, value);
            }
        }


        public Models.Delivery.Pedidos PedidosIdSelected
        {
            get { return _pedidosSelected; }
            set
            {
                SetValue(ref _pedidosSelected, value);
            }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }

            set
            {
                SetValue(ref isRefreshing, value);
            }
        }


        public ObservableCollection<Informacoes> ListInformacoes
        {
            get { return _listInforamacoes; }
            set { SetValue(ref _listInforamacoes, value); }
        }


        public ICommand FollowYourOrderCommand => new RelayCommand(PageFollowYourOrder);

        public ICommand RefreshCommand => new RelayCommand(LoadFollowYourOrderRefresh);


        public FollowYourOrderViewModel(IConnectionService connectionService, INavigationService navigationService,
            IDialogService dialogService, IFollowYourOrder followYourOrderService) : base(connectionService,
            navigationService, dialogService)
        {
            _followYourOrder = followYourOrderService;
            ListInformacoes = new ObservableCollection<Informacoes>();
        }

        public override async Task InitializeAsync(object data)
        {
            // data that is not a Pedidos throws at this cast; a null data throws when Id is read.
            var pedido = (Prilarex.Models.Delivery.Pedidos)data;
            PedidosIdSelected = pedido;
            var id = pedido.Id;
            id_pedido = id;

            await LoadFollowYourOrder(id);
        }

        private async void LoadFollowYourOrderRefresh()
        {
            // ListInformacoes is created in the constructor, so this check only matters if the
            // property is later set to null.
            if (ListInformacoes != null)
            {
                ListInformacoes.Clear();
            }

            await LoadFollowYourOrder(id_pedido);
        }

        private async Task LoadFollowYourOrder(string idpedido)
        {
            IsRefreshing = true;

            var idcript = Settings.IdCripCad;

            // Without a connection a toast appears, the list is left as it is and IsRefreshing is
            // still reset at the end.
            var checkConnection = await _connectionService.CheckConnection();
            if (!checkConnection.IsSuccess)
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                var getInfoOrder =
                    await _followYourOrder.GetFollowYourOrder(
                        GlobalVariablesClass.urlPrilarex + "retorna_acompanhamento_pedido", idcript, idpedido);

                // The null-conditional reads let the store fields below be set even when the
                // response is null; they become null then.
                var mensagem = getInfoOrder?.Mensagem;
                var retorno = getInfoOrder?.Retorno;

                var result = getInfoOrder?.Result as Models.Delivery.FollowYourOrderClass;
                // Store name and address are set before mensagem is checked, so a non-"true"
                // answer still updates them from Result when Result is a FollowYourOrderClass.
                Nome_Loja_Preferencia = result?.Nome_Loja_Preferencia;
                Endereco_Loja_Preferencia = result?.Endereco_Loja_Preferencia;

                if (getInfoOrder != null)
                {
                    if (mensagem == "true")
                    {
                        // Steps are appended, not replaced; refresh clears the list beforehand so
                        // steps are not doubled.
                        foreach (Informacoes c in getInfoOrder.FollowYourOrderCollection)
                        {
                            ListInformacoes.Add(new Informacoes()
                            {
                                Titulo = c.Titulo,
                                Mensagem = c.Mensagem,
                                Icone = c.Icone,
                            });
                        }
                    }
                    else
                    {
                        // The server's Retorno text is shown as is; a null response shows nothing.
                        await _dialogService.ShowMessage("Acompanhe seu Pedido", retorno);
                    }
                }
            }

            // Runs on every path that does not throw, stopping the refresh indicator.
            IsRefreshing = false;
        }

        private async void PageFollowYourOrder()
        {
            await _navigationService.NavigateToAsync<OrderHistoryViewModel>(id_pedido);
        }
    }
}
