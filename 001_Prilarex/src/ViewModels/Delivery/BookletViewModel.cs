/*
 * Loads booklet entries from a remote endpoint into a bindable collection, and opens the
 * categories view when the user picks one. The constructor starts the first load, and
 * RefreshCommand runs the same load again. LoadBooklet only appends entries whose Id is not
 * already listed, so repeated refreshes add new entries but never remove or update existing ones.
 * Picking an entry sends an analytics event, stores the entry's id and name in
 * GlobalVariablesClass static fields, and passes the entry to navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prilarex.GlobalClasses;
using GalaSoft.MvvmLight.Command;
using Prilarex.Services.BaseChacheService;
using Prilarex.Views;
using Prilarex.Services.Delivery;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using Prilarex.Models;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using System.Linq;

namespace Prilarex.ViewModels.Delivery
{
    public class BookletViewModel : ViewModelBase
    {
        private readonly IBooklet _booklet;
        private bool isRefreshing;
        /// <summary>
        /// Scratch value for the entry being copied: the loop sets it for each entry just before
        /// building the copy.
        /// </summary>
        public string foto;

        private ObservableCollection<Encarte> listEncartes;

        /// <summary>
        /// The getter builds a new RelayCommand on every read, so each binding holds its own
        /// instance.
        /// </summary>
        public ICommand DetailEncarteCommand
        {
            get { return new RelayCommand<Encarte>(GoToEncarteDetail); }
        }

        public ICommand RefreshCommand
        {
            get { return new RelayCommand(LoadBooklet); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetValue(ref isRefreshing, value); }
        }

        public ObservableCollection<Encarte> Encartes
        {
            get { return listEncartes; }
            set { SetValue(ref listEncartes, value); }
        }

        public BookletViewModel(IConnectionService connectionService,
                                  INavigationService navigationService,
                                  IDialogService dialogService,
                                  IBooklet booklet) : base(connectionService, navigationService, dialogService)
        {
            _booklet = booklet;

            // Must exist before LoadBooklet runs, because both the duplicate check and Add work on
            // this collection.
            Encartes = new ObservableCollection<Encarte>();
            // Not awaited, because LoadBooklet is async void. The constructor returns before any
            // data arrives, and IsRefreshing stays true until the load ends.
            LoadBooklet();
        }

        private async void LoadBooklet()
        {
            IsRefreshing = true;
            // The URL is urlPrilarex with the route name appended; id_criptGlobal is sent as the
            // second argument.
            var result = await _booklet.GetBooklet(GlobalVariablesClass.urlPrilarex + "retorna_encartes", GlobalVariablesClass.id_criptGlobal);

            // A null result is read as no server connection and shows that alert; a non-null
            // result with any other message shows the empty-list alert instead.
            if (result != null)
            {
                // The string is compared with "true", so any other value, including null, counts
                // as no booklet available.
                if (result.Mensagem == "true")
                {
                    foreach (Encarte encarte in result.EncartesCollection)
                    {
                        // Example: if Encartes holds Ids 1 and 2 and the server returns 2 and 3,
                        // only 3 is appended. An entry whose Id is already listed keeps its old
                        // name, description and photo.
                        if (Encartes.All(b => b.Id != encarte.Id))
                        {
                            // A null or empty Foto becomes the placeholder "carregando.png", so
                            // the image binding always gets a file name.
                            if (string.IsNullOrEmpty(encarte.Foto))
                            {
                                foto = "carregando.png";
                            }
                            else
                            {
                                foto = encarte.Foto;
                            }
                            // A new Encarte with only these four fields is added; the server
                            // object itself is not added to the list.
                            Encartes.Add(new Encarte
                            {
                                Nome = encarte.Nome,
                                Id = encarte.Id,
                                Descricao = encarte.Descricao,
                                Foto = foto
                            });
                        }
                    }
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert("Ops!", "Não encontramos nenhum encarte disponível no momento", "OK");
                }
            }
            else
            {
                await App.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK");
            }
            // Runs only after any alert is dismissed, because both alerts are awaited.
            IsRefreshing = false;

        }

        private async void GoToEncarteDetail(Encarte encarte)
        {
            // A null parameter does nothing: no analytics event and no navigation.
            if(encarte != null)
            {
                var name = encarte.Nome;
                var id = encarte.Id;

                var postsAnalytics = new Dictionary<string, string>
                {
                    {"Nome", name},
                };

                Analytics.TrackEvent("Booklet Clicado", postsAnalytics);

                // Written before navigation starts, so these static fields already hold this entry
                // while the navigation call runs.
                GlobalVariablesClass.idEncarte = id;
                GlobalVariablesClass.nomeEncarte = name;
                await _navigationService.NavigateToAsync<CategoriesViewModel>(encarte);
            }
        }
    }
}
