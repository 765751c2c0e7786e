/*
 * Fills a bound notification list, preferring the local "NotificationCache" entry and contacting
 * the server only when online and the cache is empty. LoadNotifications runs from the constructor;
 * offline it shows cached items plus a no-connection toast, online it shows cached items or
 * fetches through INotification.GelAllNotifications and caches that result for 8 hours. Every path
 * uses the same copy step, which skips items whose Id is already listed and substitutes a
 * placeholder image name for a blank Foto. NoNotification and TextNoNotification drive an
 * empty-state message, set only when the server returns no collection.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.NotificationsService;
using Prilarex.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static Prilarex.GlobalClasses.GlobalVariablesClass;
using Xamarin.Forms;
using System.ComponentModel;
using Acr.UserDialogs;

namespace Prilarex.ViewModels
{
    public class NotificationViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public ObservableCollection<NotificationClasses> _notifications;

        public String _name;
        /// <summary>
        /// Scratch fields reused by the copy loops; after a load each holds the values of the last
        /// item added, not a bound property.
        /// </summary>
        public String id;
        public String idCript;
        public String titulo;
        public String mensagem;
        public int count_noti;
        public String data;
        public String id_cliente;
        public String foto;
        public String fotop;
        public String _active;
        /// <summary>
        /// Backing field for NoNotification; it starts false and is set true only when the server
        /// reply carries a null collection.
        /// </summary>
        public bool noNotification;
        public String textNoNotification;


        private ObservableCollection<NotificationClasses> _notification;

        public ObservableCollection<NotificationClasses> Notifications
        {

            get { return _notification; }
            // Raises PropertyChanged only when a different collection instance is assigned; item
            // additions are reported by the collection itself.
            set
            {
                if (_notification != value)
                {

                    _notification = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Notifications)));
                }
            }
        }
        private readonly INotification notification;
        public bool NoNotification
        {

            get { return noNotification; }
            // Notifies only on an actual change, so setting true twice raises a single event.
            set
            {
                if (noNotification != value)
                {
                    noNotification = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NoNotification)));
                }
            }
        }
        public string TextNoNotification
        {

            get { return textNoNotification; }
            set
            {
                if (textNoNotification != value)
                {

                    textNoNotification = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TextNoNotification)));
                }
            }
        }

        /// <summary>
        /// Cache store for this view model; all reads and the one write use the key
        /// "NotificationCache".
        /// </summary>
        BaseService baseService = new BaseService();


        private readonly INotification _notificationService;
        public NotificationViewModel(
           IConnectionService connectionService,
           INavigationService navigationService,
           IDialogService dialogService,
           INotification notificationService
           ) : base(connectionService, navigationService, dialogService)
        {
            _notificationService = notificationService;
            // The empty-state flag is reset and the collection created before LoadNotifications
            // starts adding to it; the load is async void, so the constructor returns at its first
            // await.
            NoNotification = false;
            Notifications = new ObservableCollection<NotificationClasses>();
            LoadNotifications();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private async void LoadNotifications()
        {
            // Updates the shared id_criptGlobal used in the server request; if the key is missing
            // the previous global value stays.
            if (Application.Current.Properties.ContainsKey("idcript"))
            {
                id_criptGlobal = Application.Current.Properties["idcript"] as string;
            }
            var conn = await _connectionService.CheckConnection();
            if (!conn.IsSuccess)
            {
                // Offline only the cache is read, and the toast is shown whether or not cached
                // items existed.
                var dataNoti = await baseService.GetFromCache<List<NotificationClasses>>("NotificationCache");
                if (dataNoti != null)
                {
                    foreach (var item in dataNoti)
                    {
                        // The Id check keeps one entry per Id: with cached items Id "5" (Foto
                        // empty) then Id "5" (Foto "a.png"), only the first is added, with Foto
                        // "nophotoproduto.png". The check scans the whole collection for every
                        // item.
                        if (Notifications.All(b => b.Id != item.Id))
                        {
                            id = item.Id;
                            foto = item.Foto;
                            if (String.IsNullOrWhiteSpace(foto))
                            {
                                fotop = "nophotoproduto.png";
                            }
                            else
                            {
                                fotop = item.Foto;
                            }
                            titulo = item.Titulo;
                            mensagem = item.Mensagem;
                            data = item.Data;
                            id_cliente = item.Id_cliente;
                            Notifications.Add(new NotificationClasses()
                            {
                                Id = id,
                                Id_cliente = id_cliente,
                                Titulo = titulo,
                                Mensagem = mensagem,
                                Data = data,
                                Foto = fotop
                            });
                        }
                    }
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
                else
                {
                     UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }


            }
            else
            {

                // Online with a cache hit the server is not contacted, so items stay as cached
                // until the 8-hour entry expires.
                var dataNoti = await baseService.GetFromCache<List<NotificationClasses>>("NotificationCache");
                if (dataNoti != null)
                {
                    foreach (var item in dataNoti)
                    {
                        if (Notifications.All(b => b.Id != item.Id))
                        {
                            id = item.Id;
                            foto = item.Foto;
                            if (String.IsNullOrWhiteSpace(foto))
                            {
                                fotop = "nophotoproduto.png";
                            }
                            else
                            {
                                fotop = item.Foto;
                            }
                            titulo = item.Titulo;
                            mensagem = item.Mensagem;
                            data = item.Data;
                            id_cliente = item.Id_cliente;
                            Notifications.Add(new NotificationClasses()
                            {
                                Id = id,
                                Id_cliente = id_cliente,
                                Titulo = titulo,
                                Mensagem = mensagem,
                                Data = data,
                                Foto = fotop
                            });
                        }
                    }

                }
                else
                {
                    // Cache miss: fetch from the server; a null reply shows the server-connection
                    // alert and leaves the list empty.
                    var notification = await _notificationService.GelAllNotifications(GlobalClasses.GlobalVariablesClass.urlPrilarex + "notificacoes", id_criptGlobal);
                    if (notification != null)
                    {
                        var response = notification.NotificationCollection;
                        // The collection is cached as returned, for 8 hours, before its own null
                        // check below.
                        await baseService.InsertObject<List<NotificationClasses>>("NotificationCache", response, DateTimeOffset.Now.AddHours(8));

                        // An empty but non-null collection adds nothing and leaves the empty-state
                        // message hidden; only a null collection sets it.
                        if (response != null)
                        {
                            foreach (var item in response)
                            {
                                if (Notifications.All(b => b.Id != item.Id))
                                {
                                    id = item.Id;
                                    foto = item.Foto;
                                    if (String.IsNullOrWhiteSpace(foto))
                                    {
                                        fotop = "nophotoproduto.png";
                                    }
                                    else
                                    {
                                        fotop = item.Foto;
                                    }
                                    titulo = item.Titulo;
                                    mensagem = item.Mensagem;
                                    data = item.Data;
                                    id_cliente = item.Id_cliente;
                                    Notifications.Add(new NotificationClasses()
                                    {
                                        Id = id,
                                        Id_cliente = id_cliente,
                                        Titulo = titulo,
                                        Mensagem = mensagem,
                                        Data = data,
                                        Foto = fotop
                                    });
                                }
                            }
                        }
                        else
                        {
                            NoNotification = true;
                            TextNoNotification = "Nenhuma notificação recebida!";
                        }
                    }
                    else
                    {
                        await App.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                    }
                }
            }
        }
    }
}
