/*
 * Loads one order's header details and item list from the server for an order history screen.
 * InitializeAsync stores the order id that arrives as navigation data and calls
 * LoadHistoricoPedido. The refresh command clears the item list and calls the same method with the
 * stored id. LoadHistoricoPedido checks connectivity, requests the order with the stored
 * Settings.IdCripCad value, copies the result's header fields into bindable properties and appends
 * one Produto per returned item. IsRefreshing stays true while a load runs, so a bound view can
 * show progress.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Threading.Tasks;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Acr.UserDialogs;
using Prilarex.Models;
using GalaSoft.MvvmLight.Command;
using Prilarex.Services;
using Prilarex.Models.Delivery;

namespace Prilarex.ViewModels.Delivery
{
    /// <summary>
    /// Every header property is a string copied as-is from the server response. None of them are
    /// parsed or formatted here; only Status_Entrega is derived.
    /// </summary>
    public class OrderHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Service injected through the constructor; it performs the single server call made by
        /// LoadHistoricoPedido.
        /// </summary>
        private readonly IOrderHistory _orderHistoryService;
        private bool isRefreshing;
        /// <summary>
        /// Backing fields for the order header properties below. Within this class, each is written
        /// only by LoadHistoricoPedido, which overwrites all of them on every load.
        /// </summary>
        private string _tipo_entrega;
        private string _retirar_na_loja;
        private string _status_entrega;
        private string _endereco_entrega;
        private string _data_pedido;
        private string _data_agendamento;
        private string _forma_pagamento;
        private string _substituicao_produtos;
        private string _observacao;
        private string _preco_total;
        private string _valor_frete;

        public string Tipo_Entrega
        {
            set
            {
                SetValue(ref _tipo_entrega, value);
            }
            get
            {
                return _tipo_entrega;
            }
        }

        public string Retirar_na_Loja
        {
            set
            {
                SetValue(ref _retirar_na_loja, value);
            }
            get
            {
                return _retirar_na_loja;
            }
        }

        public string Status_Entrega
        {
            set
            {
                SetValue(ref _status_entrega, value);
            }
            get
            {
                return _status_entrega;
            }
        }
        public string Endereco_Entrega
        {
            set
            {
                SetValue(ref _endereco_entrega, value);
            }
            get
            {
                return _endereco_entrega;
            }
        }
        public string Data_Pedido
        {
            set
            {
                SetValue(ref _data_pedido, value);
            }
            get
            {
                return _data_pedido;
            }
        }
        public string Data_Agendamento
        {
            set
            {
                SetValue(ref _data_agendamento, value);
            }
            get
            {
                return _data_agendamento;
            }
        }
        public string Forma_Pagamento
        {
            set
            {
                SetValue(ref _forma_pagamento, value);
            }
            get
            {
                return _forma_pagamento;
            }
        }
        public string Substituicao_Produtos
        {
            set
            {
                SetValue(ref _substituicao_produtos, value);
            }
            get
            {
                return _substituicao_produtos;
            }
        }
        public string Observacao
        {
            set
            {
                SetValue(ref _observacao, value);
            }
            get
            {
                return _observacao;
            }
        }
        public string Preco_Total
        {
            set
            {
                SetValue(ref _preco_total, value);
            }
            get
            {
                return _preco_total;
            }
        }
        public string Valor_Frete
        {
            set
            {
                SetValue(ref _valor_frete, value);
            }
            get
            {
                return _valor_frete;
            }
        }

        /// <summary>
        /// Set true at the start of LoadHistoricoPedido and false at its end, on the offline path
        /// as well as the online one.
        /// </summary>
        public bool IsRefreshing
        {
            set
            {
                SetValue(ref isRefreshing, value);
            }
            get
            {
                return isRefreshing;
            }
        }

        private ObservableCollection<Produto> _listHistoricoPedido;
        /// <summary>
        /// Created once in the constructor, then cleared by refresh and appended to by each load.
        /// The collection object itself is never replaced after construction, so a bound view keeps
        /// observing the same instance.
        /// </summary>
        public ObservableCollection<Produto> ListHistoricoPedido
        {
            set
            {
                SetValue(ref _listHistoricoPedido, value);
            }
            get
            {
                return _listHistoricoPedido;
            }
        }

        /// <summary>
        /// Set from the navigation data in InitializeAsync and reused by every refresh, so a
        /// refresh always reloads the same order.
        /// </summary>
        public string id_pedido;
        /// <summary>
        /// A new RelayCommand is built on each read of this property.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(LoadHistoricoPedidoRefresh);
            }
        }

        /// <summary>
        /// Only the list needs clearing before a reload, because the header properties are
        /// overwritten anyway; without the Clear, a refresh would append a second copy of every
        /// item. Being async void, the method returns to the command before the load finishes.
        /// </summary>
        private async void LoadHistoricoPedidoRefresh()
        {
            if (ListHistoricoPedido != null)
            {
                ListHistoricoPedido.Clear();
            }
            await LoadHistoricoPedido(id_pedido);
        }

        /// <summary>
        /// Scratch values for the item currently being converted in the loop of
        /// LoadHistoricoPedido. As fields, they keep the last item's values after the loop ends.
        /// </summary>
        public double quantidade;
        public string unidade;

        public OrderHistoryViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IOrderHistory orderHistoryService) : base(connectionService, navigationService, dialogService)
        {
            _orderHistoryService = orderHistoryService;

            // The list exists before any load, so LoadHistoricoPedido can call Add without a null
            // check.
            ListHistoricoPedido = new ObservableCollection<Produto>();
        }

        /// <summary>
        /// The cast requires the navigation data to be a string: any other type throws
        /// InvalidCastException, and null gives a null order id.
        /// </summary>
        public async override Task InitializeAsync(object data)
        {
            this.id_pedido = (string)data;

            await LoadHistoricoPedido(id_pedido);
        }

        /// <summary>
        /// The header properties are assigned before the "true" check, so a failed or empty
        /// response leaves them null instead of keeping earlier values.
        /// </summary>
        private async Task LoadHistoricoPedido(string idpedido)
        {
            IsRefreshing = true;
            // The stored Settings.IdCripCad value is sent with the order id, so the server
            // resolves the order for the signed-in user.
            string idcript = Settings.IdCripCad;
            var connection = await _connectionService.CheckConnection();
            // When offline, a ten-second toast is shown and no property or list entry changes.
            if (!(connection.IsSuccess))
            {
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
            }
            else
            {
                // The endpoint name is appended to the shared base URL.
                string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_informacoes_pedido";

                Response responorderhistory = await _orderHistoryService.GetOrderHistory(url, idcript, idpedido);

                // With a null response, mensagem and retorno are both null, so neither the item
                // loop nor the error dialog runs further down.
                string mensagem = responorderhistory?.Mensagem;
                string retorno = responorderhistory?.Retorno;

                // The "as" cast yields null when there is no response or Result is not an
                // OrderHistoryClass, and the fields that follow are then set to null.
                OrderHistoryClass orderhistoryclass = responorderhistory?.Result as OrderHistoryClass;

                Tipo_Entrega = orderhistoryclass?.Tipo_Entrega;
                Retirar_na_Loja = orderhistoryclass?.Retirar_na_Loja;
                Endereco_Entrega = orderhistoryclass?.Endereco_Entrega;
                Data_Pedido = orderhistoryclass?.Data_Pedido;
                Data_Agendamento = orderhistoryclass?.Data_Agendamento;
                Forma_Pagamento = orderhistoryclass?.Forma_Pagamento;
                Substituicao_Produtos = orderhistoryclass?.Substituicao_Produtos;
                Observacao = orderhistoryclass?.Observacao;
                Preco_Total = orderhistoryclass?.Preco_Total;
                Valor_Frete = orderhistoryclass?.Valor_Frete;

                // Status_Entrega is derived from the pickup flag. Retirar_na_Loja "1" gives
                // "Retirada"; any other value, including null from a missing response, gives
                // "Entrega".
                if (Retirar_na_Loja == "1")
                {
                    Status_Entrega = "Retirada";
                }
                else
                {
                    Status_Entrega = "Entrega";
                }


                // A null response ends the load silently, with no dialog.
                if (responorderhistory != null)
                {
                    // The reply is compared as the text "true". Any other Mensagem shows the
                    // server's Retorno text in a dialog instead of filling the list.
                    if (mensagem == "true")
                    {

                        foreach (var item in responorderhistory.OrderHistoryCollection)
                        {
                            // Worked example: an "un" item with Quantidade "2500" becomes 2.5 with
                            // unit "un", while a "kg" item with Quantidade "500" stays 500 and is
                            // labelled "g".
                            if (item.Unidade == "un")
                            {
                                quantidade = Convert.ToDouble(item.Quantidade) / 1000;
                            }
                            if (item.Unidade == "kg")
                            {
                                quantidade = Convert.ToDouble(item.Quantidade);
                            }

                            if (item.Unidade == "un")
                            {
                                unidade = item.Unidade;
                            }

                            if (item.Unidade == "kg")
                            {
                                unidade = "g";
                            }

                            // The converted quantity is turned back into a string with
                            // double.ToString(), so the current culture decides the decimal
                            // separator shown.
                            ListHistoricoPedido.Add(new Produto
                            {
                                Id = item.Id,
                                Nome = item.Nome,
                                Unidade = unidade,
                                Quantidade = quantidade.ToString(),
                                Preco = item.Preco
                            });
                        }
                    }
                    else
                    {
                        await _dialogService.ShowMessage("Histórico do Pedido", retorno);
                    }
                }
            }
            // Reached on every path through the method, including offline and failed responses, so
            // the refresh indicator always stops.
            IsRefreshing = false;
        }
    }
}
