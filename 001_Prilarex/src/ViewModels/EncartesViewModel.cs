/*
 * Lists the available Encartes and opens one when it is tapped. LoadEncartes fills the Encartes
 * collection from a local cache under the key "EncartesCache" whenever that cache returns data. It
 * calls the server only when online and the cache is empty, then stores the result there with a
 * ten-minute expiry. Offline, only cached entries can be shown. GoToEncarteDetail logs an
 * analytics event, writes the chosen id and name to GlobalVariablesClass and navigates to
 * EncartesDetailViewModel with the Encarte as the parameter.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Prilarex.Contracts.Services.General;
using Prilarex.Services.Encartes;
using Prilarex.Models;
using System.Collections.ObjectModel;
using Microsoft.AppCenter.Analytics;
using System.Collections.Generic;
using Xamarin.Forms;
using Prilarex.Services.BaseChacheService;
using System.Linq;
using Prilarex.GlobalClasses;
using Prilarex.ViewModels.Base;
#pragma warning disable 1998

namespace Prilarex.ViewModels
{
    /// <summary>
    /// View model for the Encarte list page; its constructor triggers the first load.
    /// </summary>
    public class EncartesViewModel : ViewModelBase
    {
        private readonly IEncartes _encartes;
        /// <summary>
        /// Cache store created here rather than injected, so this view model always uses its own
        /// BaseService instance.
        /// </summary>
        private readonly BaseService baseService = new BaseService();

        private bool isRefreshing;

        /// <summary>
        /// Photo chosen for the entry being added; all three fill loops share it, overwriting it
        /// each time.
        /// </summary>
        public string foto;
        public bool IsRefreshing
        {
            get => isRefreshing;

            set => SetValue(ref isRefreshing, value);
        }

        private ObservableCollection<Encarte> listEncartes;

        public ObservableCollection<Encarte> Encartes
        {
            get => listEncartes;
            set => SetValue(ref listEncartes, value);
        }

        /// <summary>
        /// The view passes the tapped Encarte as the parameter.
        /// </summary>
        public ICommand DetailEncarteCommand => new RelayCommand<Encarte>(GoToEncarteDetail);

        public ICommand RefreshCommand => new RelayCommand(LoadEncartes);

        /// <summary>
        /// Constructor
        /// </summary>
        public EncartesViewModel(
            IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, 
            IEncartes encartes) : base(connectionService, navigationService, dialogService)
        {
            _encartes = encartes;
            Encartes = new ObservableCollection<Encarte>();
            // The load starts from the constructor without being awaited, because LoadEncartes is
            // async void; the constructor returns while the fetch is still running.
            LoadEncartes();
        }

        /// <summary>
        /// Each path adds only entries whose Id is not already in Encartes, so repeated refreshes
        /// add no duplicates, and existing entries are never removed or updated. For example, if
        /// Encartes holds ids A and B and the cache returns A, B and C, only C is appended.
        /// </summary>
        private async void LoadEncartes()
        {
            IsRefreshing = true;

            var connResult = await _connectionService.CheckConnection();

            if (!connResult.IsSuccess)
            {
                // Offline, the cache is the only source; the no-connection toast appears whether
                // or not the cache had data.
                var encartesCache = await baseService.GetFromCache<List<Models.Encarte>>("EncartesCache");
                if (encartesCache != null)
                {
                    foreach (var saida in encartesCache)
                    {
                        if (Encartes.All(b => b.Id != saida.Id))
                        {
                            // An Encarte without a photo gets the bundled loading image.
                            if (string.IsNullOrEmpty(saida.Foto))
                            {
                                foto = "carregando.png";
                            }
                            else
                            {
                                foto = saida.Foto;
                            }
                            Encartes.Add(new Encarte()
                            {
                                Nome = saida.Nome,
                                Id = saida.Id,
                                Descricao = saida.Descricao,
                                Foto = foto
                            });
                        }
                    }

                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
            }
            else
            {                
                // Online, a non-null cache still takes priority, and the server is not queried
                // until that cache entry expires.
                var enccache = await baseService.GetFromCache<List<Encarte>>("EncartesCache");
                if (enccache != null)
                {
                    foreach (var saida in enccache)
                    {
                        if (Encartes.All(b => b.Id != saida.Id))
                        {
                            if (string.IsNullOrEmpty(saida.Foto))
                            {
                                foto = "carregando.png";
                            }
                            else
                            {
                                foto = saida.Foto;
                            }
                            Encartes.Add(new Encarte()
                            {
                                Nome = saida.Nome,
                                Id = saida.Id,
                                Descricao = saida.Descricao,
                                Foto = foto
                            });
                        }
                    }
                }
                else
                {                    
                    // Asks the server for every Encarte, using the global user key.
                    var result = await _encartes.GetAllEnc(GlobalVariablesClass.urlPrilarex + "retorna_encartes", GlobalVariablesClass.id_criptGlobal);
                    
                    // A null result gets the server-unreachable alert, and a message other than
                    // "true" gets the no-Encartes alert.
                    if (result != null)
                    {
                        if (result.Mensagem == "true")
                        {
                            var enc = result.EncartesCollection;

                            // The fresh list is cached with a ten-minute expiry before the
                            // collection is filled.
                            await baseService.InsertObject("EncartesCache", enc, DateTimeOffset.Now.AddMinutes(10));


                            foreach (var encarte in enc)
                            {
                                if (Encartes.All(b => b.Id != encarte.Id))
                                {
                                    if (string.IsNullOrEmpty(encarte.Foto))
                                    {
                                        foto = "carregando.png";
                                    }
                                    else
                                    {
                                        foto = encarte.Foto;
                                    }
                                    Encartes.Add(new Encarte()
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
                            await Application.Current.MainPage.DisplayAlert("Ops!", "Não encontramos nenhum encarte disponível no momento", "OK");
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK");
                    }
                }            
            }
            // Reached on every branch, so the refresh indicator always stops.
            IsRefreshing = false;
        }
        /// <summary>
        /// A null Encarte is ignored. The id and name are written to the globals before navigating,
        /// so the detail view model and its refresh command see the same Encarte.
        /// </summary>
        public async void GoToEncarteDetail(Encarte encarte)
        {
            if (encarte != null)
            {
                var nomeS = encarte.Nome;
                var idEncarte = encarte.Id;
                {
                    var properties = new Dictionary<string, string>
                    {
                        { "Nome", nomeS }
                    };
                    // Sends an App Center Analytics event with the Encarte name as its only
                    // property.
                    Analytics.TrackEvent("Encartes Clicado", properties);
                }
                
                GlobalVariablesClass.idEncarte = idEncarte;
                GlobalVariablesClass.nomeEncarte = nomeS;

                await _navigationService.NavigateToAsync<EncartesDetailViewModel>(encarte);
            }
        }
    }
}
