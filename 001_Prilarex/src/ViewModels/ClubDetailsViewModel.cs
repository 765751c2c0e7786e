/*
 * Backs a club detail page. InitializeAsync receives a club id, records an analytics event and
 * starts LoadClubeDados, which checks connectivity, fetches the club's info and fills the bound
 * properties: name, photo, HTML description and related clubs. The id is also kept in
 * GlobalVariablesClass.idClube, and RegisterClub reads it from there later. RegisterText acts as
 * state. "Participar" sends a join request and navigates on success, while "Ir para o Clube" or
 * "Registrado" go straight to the products page. Related clubs are copied into a single group in
 * ClubsAllData, and tapping one navigates according to its Participando value.
 */
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Prilarex.Data;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using static Prilarex.Models.DataClube;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Clubes;
using Prilarex.Services.General;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// Bound properties raise change notifications when assigned, so the view refreshes as
    /// LoadClubeDados fills them in after its awaits complete.
    /// </summary>
    public class ClubDetailsViewModel : Base.ViewModelBase
    {

        /// <summary>
        /// Used for both the club info request and the join request; the connection and navigation
        /// services go to the base class, which exposes them as _connectionService and
        /// _navigationService.
        /// </summary>
        private readonly IClubeService _clubeService;

        /// <summary>
        /// Set to true only after the connection check passes and the info request returns, and set
        /// to false when offline.
        /// </summary>
        private bool _registerVisibility;

        private bool _aboutClubeVisibilty;

        private string _imageClub;

        private string _registerText;

        private string _imageClubSource;

        private bool _listVisibilitySecond;

        private WebViewSource _sourceHtml;

        public ObservableCollection<Adjusts> Fotos2 { get; set; }

        private string idClubeId;

        private readonly IConnectionService connection;

        public string nomeClubeTitles;
        public string nomeClubeTitle;
        /// <summary>
        /// Replaced with a new list on every GetClubesItemAll call, so it always holds the latest
        /// copied related clubs.
        /// </summary>
        public List<DadosClube> clubesAux2 { get; set; }

        /// <summary>
        /// clubs - Contém a lista de clubes que será exibido na página.
        /// </summary>
        public ObservableCollection<DadosClube> clubs;

        private NavigationService navigation;

        private BaseService baseService = new BaseService();
        public ObservableCollection<DadosClube> ClubsList
        {
            get
            {
                return clubs;
            }
            set
            {
                SetValue(ref clubs, value);
            }
        }

        public bool RegisterVisibilty
        {
            get
            {
                return _registerVisibility;
            }
            set
            {
                SetValue(ref _registerVisibility, value);
            }
        }

        public bool AboutClubeVisibilty
        {
            get
            {
                return _aboutClubeVisibilty;
            }
            set
            {
                SetValue(ref _aboutClubeVisibilty, value);
            }
        }

        public string ImageClub
        {
            get
            {
                return _imageClub;
            }
            set
            {
                SetValue(ref _imageClub, value);
            }
        }

        public WebViewSource SourceHtml
        {
            get
            {
                return _sourceHtml;
            }
            set
            {
                SetValue(ref _sourceHtml, value);
            }
        }

        public string RegisterText
        {
            get
            {
                return _registerText;
            }
            set
            {
                SetValue(ref _registerText, value);
            }
        }

        public string ImageClubSource
        {
            get
            {
                return _imageClubSource;
            }
            set
            {
                SetValue(ref _imageClubSource, value);
            }
        }

        /// <summary>
        /// Raises OnPropertyChanged directly on every set instead of going through SetValue.
        /// </summary>
        public bool ListVisibilitySecond
        {
            get
            {
                return _listVisibilitySecond;
            }
            set
            {
                _listVisibilitySecond = value;
                OnPropertyChanged("ListVisibilitySecond");
            }
        }

        /// <summary>
        /// After CarregarClubes this holds exactly one group, titled "Clube de Compras".
        /// </summary>
        private ObservableCollection<Adjusts> _clubsAllData;
        private readonly ClubesManager clubesData = new ClubesManager();

        public ObservableCollection<Adjusts> ClubsAllData
        {
            get
            {
                return _clubsAllData;
            }
            set
            {
                _clubsAllData = value;
                OnPropertyChanged("ClubsAllData");
            }
        }

        /// <summary>
        /// Construtor ClubDetailsViewModel que recebe parametros dos serviços de rede, navegação, dialogo e clubes
        /// </summary>
        /// <param name="connectionService"></param>
        /// <param name="navigationService"></param>
        /// <param name="dialogService"></param>
        /// <param name="clubeService"></param>
        public ClubDetailsViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IClubeService clubeService) : base(connectionService, navigationService, dialogService)
        {
            _clubeService = clubeService;
        }

        /// <summary>
        /// Método responsável pela inicialização do serviço
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public async override Task InitializeAsync(object data)
        {


            // The "Produto" attribute carries the club id as text; data must not be null, because
            // ToString is called on it here and again below.
            var atributes = new Dictionary<string, string>{ { "Produto", data.ToString() } };
            Analytics.TrackEvent("Pesquisa Home", atributes);

            // LoadClubeDados is async void, so InitializeAsync finishes as soon as the first await
            // inside it yields, and the properties are filled in later.
            LoadClubeDados(data.ToString());

        }

        /// <summary>
        /// Ação RelayCommand RegisterClubCommand que recebe a ação RegisterClub
        /// </summary>
        public ICommand RegisterClubCommand => new RelayCommand(RegisterClub);

        /// <summary>
        /// Ação RelayCommand OpenClubsCommand que recebe a ação OpenAllClubs
        /// </summary>
        public ICommand OpenClubsCommand => new RelayCommand(OpenAllClubs);

        /// <summary>
        /// Ação ClubsCommand que recebe um objeto do Clube escolhido
        /// </summary>
        public ICommand ClubsCommand => new RelayCommand<DadosClube>(ClubDetailPage);

        /// <summary>
        /// Método que vai realizar a busca dos dados do clube escolhido, faz a comparação se o usuario esta participando ou não do clube
        /// </summary>
        /// <param name="id"></param>
        private async void LoadClubeDados(string id)
        {

            // The id is stored globally before the connectivity result is checked, so RegisterClub
            // can still see it when the device is offline.
            Prilarex.Models.Response conn = await _connectionService.CheckConnection();

            GlobalVariablesClass.idClube = id;
            // Offline, no request is made, both sections are hidden and RegisterText keeps its
            // previous value.
            if (!conn.IsSuccess)
            {
                RegisterVisibilty = false;
                AboutClubeVisibilty = false;

                UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(7));
            }
            else
            {
                // The endpoint URL is the global base URL with the path appended. The request also
                // passes GlobalVariablesClass.id_criptGlobal and the club id.
                var informacoesClube = await _clubeService.GetInfoClubes(GlobalVariablesClass.urlPrilarex + "informacoes_clube", GlobalVariablesClass.id_criptGlobal, id);
                // Only 0 and 1 are handled. Any other value leaves both sections visible but sets
                // no text, image, description or list.
                int participando = informacoesClube.Participando;

                RegisterVisibilty = true;
                AboutClubeVisibilty = true;

                // "Participar" is the text RegisterClub checks to take the join path.
                if (participando == 0)
                {
                    RegisterText = "Participar";

                    this.nomeClubeTitles = informacoesClube.Nome;
                    var relacionados = informacoesClube.Relacionados;
                    this.ImageClub = informacoesClube.Foto;

                    var htmlSource = new HtmlWebViewSource();
                    // The description is wrapped in a minimal HTML page with justified Arial text.
                    // For example, Descricao "Ofertas" gives "<html><body  style=\"text-align:
                    // justify; font-family: Arial;\"><p>Ofertas</p></body></html>", and Descricao
                    // is inserted as received.
                    string myStyle = "<html><body " +
                " style=\"text-align: justify; font-family: Arial;\">";
                    htmlSource.Html = myStyle + String.Format("<p>{0}</p>", informacoesClube.Descricao) + "</body></html>";
                    this.SourceHtml = htmlSource;

                    // When Relacionados is null, ClubsAllData keeps whatever it held before.
                    List<DadosClube> clubes = informacoesClube.Relacionados;
                    if (clubes != null)
                    {
                        CarregarClubes(clubes);
                    }

                }
                // Fills the same fields as the branch above, but RegisterText becomes "Ir para o
                // Clube", so RegisterClub navigates without a join request.
                if (participando == 1)
                {

                    RegisterText = "Ir para o Clube";

                    UserDialogs.Instance.Toast("Você já esta registrado neste clube!", TimeSpan.FromSeconds(5));


                    this.nomeClubeTitles = informacoesClube.Nome;
                    var relacionados = informacoesClube.Relacionados;
                    this.ImageClub = informacoesClube.Foto;

                    var htmlSource = new HtmlWebViewSource();
                    string myStyle = "<html><body " +
                " style=\"text-align: justify; font-family: Arial;\">";
                    htmlSource.Html = myStyle + String.Format("<p>{0}</p>", informacoesClube.Descricao) + "</body></html>";
                    this.SourceHtml = htmlSource;

                    List<DadosClube> clubes = informacoesClube.Relacionados;
                    if (clubes != null)
                    {
                        CarregarClubes(clubes);

                    }
                }

            }

        }

        /// <summary>
        /// Método para carregar os clubes da lista parcial
        /// </summary>
        /// <param name="clubes"></param>
        private void CarregarClubes(List<DadosClube> clubes)
        {

            // Replaces the whole collection rather than changing it in place, so the property
            // setter raises the notification the binding relies on.
            ClubsAllData = new ObservableCollection<Adjusts>
            {
                new Adjusts
                {
                    Titulo = "Clube de Compras",
                    ClubesAll = GetClubesItemAll(clubes)
                }
            };

        }

        /// <summary>
        /// Método que copia os clubes relacionados para a lista exibida
        /// </summary>
        /// <param name="clubes"></param>
        /// <returns></returns>
        private List<DadosClube> GetClubesItemAll(List<DadosClube> clubes)
        {
            // Copies only Id, Nome, Foto and Participando into new objects. Other fields keep
            // their defaults, and an empty input gives an empty list.
            clubesAux2 = new List<DadosClube>();
            foreach (var item in clubes)
            {
                clubesAux2.Add(new DadosClube
                {
                    Id = item.Id,
                    Nome = item.Nome,
                    Foto = item.Foto,
                    Participando = item.Participando
                });
            }
            return clubesAux2;
        }

        /// <summary>
        /// método responsável pela navegação para página de todos os clubes
        /// </summary>
        private async void OpenAllClubs()
        {
            // Navigates without a parameter.
            await _navigationService.NavigateToAsync<ClubsAllViewModel>();

        }

        /// <summary>
        /// método responsável por navegar para a página individual se o usuario não estiver participando ou o grupo de produtos do clube caso ele faça parte do clube
        /// </summary>
        /// <param name="obj"></param>
        private async void ClubDetailPage(object obj)
        {

            // A null obj casts to null and then fails when data.Id is read. A non-DadosClube obj
            // throws at the cast.
            DadosClube data = (DadosClube)obj;
            var idClube = data.Id;
            var nameClube = data.Nome;
            // Participando is compared as text, so a value of 0 becomes "0". Any value other than
            // 0 or 1 leads to no navigation.
            var participando = data.Participando.ToString();


            if (participando == "0")
            {

                await _navigationService.NavigateToAsync<ClubIndividualViewModel>(data.Id);
            }

            if (participando == "1")
            {
                await _navigationService.NavigateToAsync<ClubProductsViewModel>(data.Id);
            }
        }


        /// <summary>
        /// método responsável por participar de um clube se o usuario ainda não estiver participando ou ir diretamente para o clube se ele estiver participando.
        /// </summary>
        private async void RegisterClub()
        {
            // The id comes from the global last set by LoadClubeDados, not from this instance, so
            // it is the most recently loaded club.
            var id = GlobalVariablesClass.idClube;


            //se usuario já estiver participando
            if (RegisterText == "Registrado" || RegisterText == "Ir para o Clube")
            {
                UserDialogs.Instance.Toast("Redirecionando para o clube!", TimeSpan.FromSeconds(5));
                await _navigationService.NavigateToAsync<ClubProductsViewModel>(id);

            }
            //se o usuario ainda não estiver participando
            else if (RegisterText == "Participar")
            {
                // A null or other RegisterText, as before loading or after an offline load,
                // matches neither branch, so the tap does nothing.
                Prilarex.Models.Response conn = await _connectionService.CheckConnection();
                if (!conn.IsSuccess)
                {
                    UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
                else
                {
                    var participarClube = await _clubeService.ParticiparClube(GlobalVariablesClass.urlPrilarex + "participar_do_clube", GlobalVariablesClass.id_criptGlobal, id);
                    // Success means Mensagem is exactly "true". Any other value leaves
                    // RegisterText as "Participar", so the user can tap again to retry.
                    if (participarClube.Mensagem == "true")
                    {
                        // Set before navigating, so this page shows the registered state if the
                        // user comes back to it.
                        RegisterText = "Registrado";
                        UserDialogs.Instance.Toast("Redirecionando para o clube!", TimeSpan.FromSeconds(5));

                        //ir para o clube.
                        await _navigationService.NavigateToAsync<ClubProductsViewModel>(id);
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("Não foi possivel o registro no Clube!", TimeSpan.FromSeconds(5));

                    }



                }
            }
        }
    }
}
