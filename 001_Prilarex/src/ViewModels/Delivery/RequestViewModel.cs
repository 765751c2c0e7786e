/*
 * Loads the user's orders into ListPedidos and opens the follow-up page for a tapped order. The
 * constructor creates the collection and starts LoadRequest, and RefreshCommand clears the list
 * before loading again. LoadRequest requests the orders with the stored Settings.IdCripCad value
 * and, on a "true" reply, appends one Pedidos per returned entry; otherwise it shows the server's
 * Retorno text. RequestCommand passes the tapped Pedidos as navigation data to
 * FollowYourOrderViewModel.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;

namespace Prilarex.ViewModels.Delivery
{
    public class RequestViewModel : ViewModelBase
    {
        private readonly IRequest _requestService;
        private bool isRefreshing;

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
        /// <summary>
        /// Created in the constructor and only appended to or cleared afterwards, never replaced.
        /// </summary>
        private ObservableCollection<Pedidos> _listpedidos;
        public ObservableCollection<Pedidos> ListPedidos
        {
            set
            {
                SetValue(ref _listpedidos, value);
            }
            get
            {
                return _listpedidos;
            }
        }
        public ICommand RequestCommand
        {
            get
            {
                return new RelayCommand<Pedidos>(PageRequest);
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(LoadRequestRefresh);
            }
        }

        public RequestViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IRequest requestService) : base(connectionService, navigationService, dialogService)
        {
            _requestService = requestService;

            ListPedidos = new ObservableCollection<Pedidos>();
            // LoadRequest is async void and not awaited, so the constructor returns before any
            // orders arrive. The items appear later as they are added to the collection.
            LoadRequest();
        }

        /// <summary>
        /// Clearing first keeps a refresh from duplicating orders, since LoadRequest only appends.
        /// </summary>
        private void LoadRequestRefresh()
        {
            if (ListPedidos != null)
            {
                ListPedidos.Clear();
            }

            LoadRequest();
        }
        /// <summary>
        /// No connectivity check is made before the request is sent.
        /// </summary>
        private async void LoadRequest()
        {
            IsRefreshing = true;

            string idcript = Settings.IdCripCad;
            string url = GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_pedidos";
            Response responqueries = await _requestService.GetRequest(url, idcript);

            string mensagem = responqueries?.Mensagem;
            string retorno = responqueries?.Retorno;

            // A null response adds nothing and shows no dialog; IsRefreshing is still reset
            // afterwards.
            if (responqueries != null)
            {
                if (mensagem == "true")
                {
                    foreach (var item in responqueries.RequestCollection)
                    {
                        ListPedidos.Add(new Pedidos
                        {
                            Id = item.Id,
                            Foto = item.Foto,
                            Data = item.Data,
                            Preco_Total = item.Preco_Total,

                        });
                    }
                }
                else
                {
                    await _dialogService.ShowMessage("Pedidos", retorno);
                }
            }

            IsRefreshing = false;
        }
        /// <summary>
        /// The whole tapped Pedidos object is passed as navigation data, not just its Id.
        /// </summary>
        private async void PageRequest(Pedidos pedidos)
        {
            await _navigationService.NavigateToAsync<FollowYourOrderViewModel>(pedidos);
        }
    }
}
