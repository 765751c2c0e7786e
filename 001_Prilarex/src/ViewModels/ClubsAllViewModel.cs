/*
 * Lists the clubs returned by IClubeService, caches the raw result and lets the user open one. The
 * constructor starts CarregarClubes, which checks the connection, fetches the clubs, stores them
 * through BaseService under the key "ClubesAll" for 24 hours, and rebuilds ClubesLista with a
 * fallback photo. Tapping a club records an analytics event. Depending on its Participando value,
 * it then opens either the club details or ClubProductsViewModel and sets the GlobalVariablesClass
 * values those pages read.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Models.ClubesLista;
using Prilarex.Services;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Clubes;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class ClubsAllViewModel : ViewModelBase
    {
        public IEnumerable<ClubeClasses> ListaClubes { get; set; }
        private readonly IClubeService _clubesService;
        private readonly IConnectionService _connection;
        private BaseService baseService = new BaseService();

        private bool isRefreshing;

        private bool isVisivel;

        private string filter;

        private string semcadastro;

        public bool colunaVisivel;

        public string fotoDefault;

        public ObservableCollection<ClubeClasses> clubes;

        public ObservableCollection<ClubeClasses> ClubesAll;

        public ObservableCollection<ClubeClasses> ClubesLista
        {
            get { return clubes; }
            set { SetValue(ref clubes, value); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetValue(ref isRefreshing, value); }
        }

        public bool Visivel
        {
            get { return isVisivel; }
            set { SetValue(ref isVisivel, value); }
        }

        public string SemCadastro
        {
            get { return semcadastro; }
            set { SetValue(ref semcadastro, value); }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(CarregarClubes);
            }
        }

        public ICommand ClubeCommand
        {
            get
            {
                return new RelayCommand<ClubeClasses>(GoToClubeMethod);
            }
        }

        public ClubsAllViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IClubeService clubsService) : base(connectionService, navigationService, dialogService)
        {
            _clubesService = clubsService;
            Visivel = false;

            // Loading starts here without being awaited, so the page can appear before ClubesLista
            // is filled.
            CarregarClubes();
        }

        private async void CarregarClubes()
        {
            IsRefreshing = true;

            var checkingConnection = await _connectionService.CheckConnection();

            if (!checkingConnection.IsSuccess)
            {
                // Without a connection only a toast is shown; the list and the not-found message
                // keep their previous state.
                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(5));
            }
            else
            {
                Response response = await _clubesService.ClubesAsync(GlobalVariablesClass.urlPrilarex + "clubes", GlobalVariablesClass.id_criptGlobal);
                // Success means a response whose Message is anything but "false", null included;
                // the raw result is cached before the list is built.
                if (response != null && response.Message != "false")
                {
                    var result = response.Result;
                    await baseService.InsertObject("ClubesAll", result, DateTimeOffset.Now.AddHours(24));

                    ClubesLista = new ObservableCollection<ClubeClasses>();
                    Visivel = false;
                    foreach (var dados in (List<ClubeClasses>)result)
                    {
                        // A club with Foto null or "" gets "nophotoproduto.png", and one with a
                        // photo keeps it.
                        if (!string.IsNullOrEmpty(dados.Foto))
                        {
                            fotoDefault = dados.Foto;
                        }
                        if (string.IsNullOrEmpty(dados.Foto))
                        {
                            fotoDefault = "nophotoproduto.png";
                        }
                        ClubesLista.Add(new ClubeClasses()
                        {
                            Nome = dados.Nome,
                            Id = dados.Id,
                            Data = dados.Data,
                            Descricao = dados.Descricao,
                            Foto = fotoDefault,
                            Participando = dados.Participando,
                        });
                    }
                }
                else
                {
                    // ClubesLista is not cleared here, so after an earlier good load the old clubs
                    // stay visible under this message.
                    Visivel = true;
                    SemCadastro = "Clubes nao encontrados ou nao cadastrados !";
                }
            }

            IsRefreshing = false;
        }
        /// <summary>
        /// Participando "0" opens the club details with Participando = 0 and sets idClube only
        /// after that navigation finishes. "1" opens the products page, whose InitializeAsync
        /// stores the id itself, and then sets nomeClube. Any other value only records the event,
        /// and a null Participando throws at the first Equals.
        /// </summary>
        private async void GoToClubeMethod(ClubeClasses data)
        {
            var id = data.Id;

            var nomeClube = data.Nome;

            var participando = data.Participando;

            var attributes = new Dictionary<string, string> { { "Nome Clube", nomeClube } };
            Analytics.TrackEvent("Clube Visualizado", attributes);

            if (participando.Equals("0"))
            {

                GlobalVariablesClass.Participando = 0;
                await _navigationService.NavigateToAsync<ClubDetailsViewModel>(data.Id);
                GlobalVariablesClass.idClube = id;
            }
            if (participando.Equals("1"))
            {
                GlobalVariablesClass.Participando = 1;
                await _navigationService.NavigateToAsync<ClubProductsViewModel>(data.Id);
                GlobalVariablesClass.nomeClube = nomeClube;
            }
        }
    }
}
