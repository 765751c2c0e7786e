/*
 * Shows one club's page and lets the user join it or leave it. The constructor stores the club id
 * and starts an asynchronous load. That load fetches the club for the global user id and fills the
 * header image, an HTML description and a list of related clubs. It also caches the club info and
 * the related clubs for 24 hours. The id stored in idClubeId is shared by the loader, the cache
 * key and the join and leave handlers. Tapping a related club opens either another page of this
 * kind or the club details screen, depending on its participation flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;

using Acr.UserDialogs;

using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static Acr.UserDialogs.UserDialogs;

using Prilarex.CustomControls;
using Prilarex.Data;
using Prilarex.GlobalClasses;
using Prilarex.Models.CachesClass.Caches;
using static Prilarex.Models.DataClube;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.General;
using Prilarex.ViewModels;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubesView : ContentPage
    {
        readonly ClubesManager clubesData = new ClubesManager();
        private string idClubeId;
        private BaseService baseService;

        public ObservableCollection<Adjusts> Fotos2 { get; set; }
        public List<DadosClube> clubesAux2 { get; set; }

        public string nomeClubeTitles;
        public string nomeClubeTitle;
        public NavigationService _navigationService = new NavigationService();

        public ClubesView(string id_Clube)
        {
            InitializeComponent();

            baseService = new BaseService();
            idClubeId = id_Clube;
            // The id must be assigned before this call because the loader uses idClubeId as its
            // cache key. The call is not awaited, so the constructor returns before any data is
            // shown.
            LoadClubeDados(idClubeId);

            // iOS and Android get the same -15 offset; on any other platform the image grid keeps
            // its default position.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    gridImagem.TranslationY = -15;
                    break;
                case Device.Android:
                    gridImagem.TranslationY = -15;
                    break;
            }
        }

        private async void LoadClubeDados(string id)
        {
            var resultadosClube = await clubesData.GetInfoClubes(GlobalVariablesClass.id_criptGlobal, id);

            int statusParticipando = resultadosClube.Participando;

            // The branches for 0 and 1 differ only in the button text and the toast. Any other
            // participation value leaves the page unfilled and caches nothing.
            if (statusParticipando == 0)
            {
                nomeClubeTitles = resultadosClube.Nome;

                imgBig.Source = resultadosClube.Foto;

                var htmlSource = new HtmlWebViewSource();

                // The description is HTML-encoded, so markup in it shows as literal text. For
                // example, "<b>" appears as the characters rather than bold. The text is then
                // wrapped in one justified Arial paragraph.
                string html = @"<html><body " +
                              " style=\"text-align: justify; font-family: Arial;\">" +
                                string.Format ("<p>{0}</p>", WebUtility.HtmlEncode(resultadosClube.Descricao)) + 
                              "</body></html>";

                htmlSource.Html = html;
                Browser.Source = htmlSource;

                var cacheClubeInfo = new List<ClubesCache>
                {
                    new ClubesCache
                    {
                        Participando = statusParticipando,
                        Nome = nomeClubeTitles,
                        Foto = resultadosClube.Foto,
                        Descricao = resultadosClube.Descricao
                    },
                };

                // The cache entry is keyed by the club id and expires 24 hours after the load.
                await baseService.InsertObject(idClubeId, cacheClubeInfo, DateTimeOffset.Now.AddHours(24));

                var clubes = resultadosClube.Relacionados;

                // The related clubs go under one fixed key, so loading any club overwrites the
                // previous club's list. The list is stored even when null, but it is only bound to
                // the view when it is non-null.
                await baseService.InsertObject("ClubesRelacionados", clubes, DateTimeOffset.Now.AddHours(24));

                if (clubes != null)
                {
                    CarregarClubes(clubes);
                }
            }

            if (statusParticipando == 1)
            {
                // This text is one of the two values that Participar treats as already registered,
                // so pressing the button then only shows a toast.
                register.Text = "Ir para o Clube";
                UserDialogs.Instance.Toast("Você já esta registrado neste clube!", TimeSpan.FromSeconds(5));

                nomeClubeTitles = resultadosClube.Nome;

                imgBig.Source = resultadosClube.Foto;

                var htmlSource = new HtmlWebViewSource();

                string html = @"<html><body " +
                              " style=\"text-align: justify; font-family: Arial;\">" +
                                string.Format("<p>{0}</p>", WebUtility.HtmlEncode(resultadosClube.Descricao)) +
                              "</body></html>";

                htmlSource.Html = html;
                Browser.Source = htmlSource;

                var cacheClubeInfo = new List<ClubesCache>
                {
                    new ClubesCache
                    {
                        Participando = statusParticipando,
                        Nome = nomeClubeTitles,
                        Foto = resultadosClube.Foto,
                        Descricao = resultadosClube.Descricao
                    },
                };

                await baseService.InsertObject(idClubeId, cacheClubeInfo, DateTimeOffset.Now.AddHours(24));

                var clubes = resultadosClube.Relacionados;

                await baseService.InsertObject("ClubesRelacionados", clubes, DateTimeOffset.Now.AddHours(24));

                if (clubes != null)
                {
                    CarregarClubes(clubes);
                }
            }
        }

        public void AbreSite(object sender, EventArgs e)
        {
        }

        public async void ClubesTap(Object sender, EventArgs e)
        {

        }

        public async void ClubesTapped(Object sender, EventArgs e)
        {
            // The sender must be a Frame from the list item template. That template must contain
            // labels named idClube, participando and nome, and the cast fails for any other
            // sender.
            var frame = (Frame)sender;
            string idSaida = frame.FindByName<Label>("idClube").Text;
            string idSaidaParticipa = frame.FindByName<Label>("participando").Text;
            string nomeClube = frame.FindByName<Label>("nome").Text;

            nomeClubeTitle = nomeClube;

            // A participation text of "0" pushes a fresh page of this kind for the tapped club. A
            // text of "1" goes to the club details view model with the same id, and any other text
            // does nothing.
            if (idSaidaParticipa == "0")
            {
                // The club's page loads the club whose id it is made with.
                await Navigation.PushAsync(new ClubesView(idSaida));
            }

            if (idSaidaParticipa == "1")
            {
                await _navigationService.NavigateToAsync<ClubDetailsViewModel>(idSaida);
            }
        }

        private void CarregarClubes(List<DadosClube> clubes)
        {
            // The collection is rebuilt on each call as a single group titled "Outros Clubes" and
            // then rebound to lista2.
            Fotos2 = new ObservableCollection<Adjusts>();

            Fotos2.Add(
                new Adjusts
                {
                    Titulo = "Outros Clubes",
                    ClubesAll = GetClubesItemAll(clubes),
                });

            lista2.ItemsSource = Fotos2;
        }

        private List<DadosClube> GetClubesItemAll(List<DadosClube> clubes)
        {
            // The list is replaced on each call. Only Id, Nome, Foto and Participando are copied
            // into new objects, so any other field of the source items is not carried over.
            clubesAux2 = new List<DadosClube>();

            foreach (var clb in clubes)
            {
                clubesAux2.Add(
                    new DadosClube
                    {
                        Id = clb.Id,
                        Nome = clb.Nome,
                        Foto = clb.Foto,
                        Participando = clb.Participando
                    });
            }
            return clubesAux2;
        }

        public async void Participar(object sender, EventArgs args)
        {
            var button = (Button)sender;
            var getText = button.Text;

            // The button's current text chooses the action. "Registrado" or "Ir para o Clube" only
            // shows a toast, "Participar" calls the join request, and any other text does nothing.
            if (getText == "Registrado" || getText == "Ir para o Clube")
            {
                UserDialogs.Instance.Toast("Redirecionando para o clube!", TimeSpan.FromSeconds(5));
            }
            if (getText == "Participar")
            {
                var resultados = await clubesData.Participar(GlobalVariablesClass.id_criptGlobal, idClubeId);

                string PegaResultado = resultados.Mensagem;

                // Success means the message is exactly the string "true". Any other reply is
                // reported as a failed registration and leaves the button text unchanged.
                if (PegaResultado == "true")
                {
                    register.Text = "Registrado";
                    UserDialogs.Instance.Toast("Redirecionando para o clube!", TimeSpan.FromSeconds(5));
                }
                else
                {
                    UserDialogs.Instance.Toast("Não foi possivel o registro no Clube!", TimeSpan.FromSeconds(5));
                }
            }
        }

        public async void Remover(object sender, EventArgs args )
        {
            // Leaving uses the same stored club id and does not look at the button state. Any
            // reply other than "true" is shown to the user as the club already being removed.
            var resultados = await clubesData.Remover(GlobalVariablesClass.id_criptGlobal, idClubeId);

            string PegaResultado = resultados.Mensagem;

            if (PegaResultado == "true")
            {
                UserDialogs.Instance.Toast("Clube removido com Sucesso!", TimeSpan.FromSeconds(5));
            }
            else
            {
                UserDialogs.Instance.Toast("Clube Ja foi Removido!", TimeSpan.FromSeconds(5));
            }
        }
    }
}
