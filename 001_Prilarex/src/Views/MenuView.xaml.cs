/*
 * Builds the side menu that lists the user's markets in a picker and reports the chosen one back
 * to the server. The constructor starts LoadMarkets, which fetches the markets, caches them under
 * "MenuViewData" and adds the ones not already listed to PickerListaObs. Picking an entry puts its
 * Id into dadoMercado and passes it to AddMercado, which sends it to the server. Both requests use
 * the session id in Settings.IdCripCad, and logout clears that id along with the stored
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Prilarex.Helpers;
using Prilarex.GlobalClasses;
using Prilarex.Services.General;
using Prilarex.Services.Profile;
using Prilarex.Contracts.Services.General;
using Prilarex.Contracts.Repository;
using static Prilarex.Models.MercadosClass;
using Prilarex.Services.BaseChacheService;
using Prilarex.Models;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuView : ContentPage
    {
        public string name;
        public ImageSource photo;
        private readonly IConnectionService _connectionService;
        BaseService baseService;
        private readonly IGenericRepository _genericRepository;
        private readonly IProfile _profile;
        private readonly Services.General.NavigationService navigationService;
        public List<string> dadoMercado;
        /// <summary>
        /// Reloads the session id from stored properties before sending, so an id saved after the
        /// page was built is used.
        /// </summary>
        private async void AddMercado(List<string> dadoMercado)
		{
            if (Application.Current.Properties.ContainsKey("idcript"))
			{
				Settings.IdCripCad = GlobalClasses.GlobalVariablesClass.id_criptGlobal = Application.Current.Properties["idcript"] as string;
			}
			// A null or empty list sends nothing and shows nothing.
			if ((dadoMercado != null) && (dadoMercado.Count >= 1))
			{
                var connection = await _connectionService.CheckConnection();
                // When offline only a toast appears and the selection is not sent.
                if (!connection.IsSuccess)
                {
                    UserDialogs.Instance.Toast("Sem Conexão com a Internet !", TimeSpan.FromSeconds(10));
                }
                else
                {
                    Response response = await _genericRepository.AddMarket(GlobalVariablesClass.urlPrilarex + "seleciona_mercados", dadoMercado, Settings.IdCripCad);
                    if (response != null)
					{
						List<Mercado> result = response.MarketCollection;
					}
					else
					{
						// A null response is treated as a server failure and shown as an alert.
						await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
					}
				}
			}
		}
		

		public async void LoadMarkets()
		{
			// Uses Settings.IdCripCad as it stands and does not read "idcript" from properties
			// first.
			Response response = await _genericRepository.GetMarketsLocation(GlobalVariablesClass.urlPrilarex + "retorna_mercados", Settings.IdCripCad, string.Empty, string.Empty);
			
			if (response != null)
			{
				List<Mercado> resultCollection = response.MarketCollection;
				// The cached list expires ten minutes after this call.
				await baseService.InsertObject<List<Mercado>>("MenuViewData", resultCollection, DateTimeOffset.Now.AddMinutes(10));
				foreach (Mercado mercado in resultCollection)
				{
					// Markets whose Id is already listed are skipped, so a repeated load adds no
					// duplicates.
					if(PickerListaObs.All(b => b.Id != mercado.Id))
                    {
                        bool isActive = mercado.Ativo;
                        string mercadoId = mercado.Id;
                        // The first new market stands in until an active one is found, so after the
                        // loop this holds the Id of the active market the picker shows.
                        if (isActive || PickerListaObs.Count == 0)
                        {
                            // Example: loading [A inactive, B active, C inactive] into an empty
                            // picker sets A, then B. C leaves B in place, and the title reads B's
                            // name.
                            GlobalClasses.GlobalVariablesClass.IdMercadoSelected = mercado.Id;
                        }
                        if (isActive)
                        {
                            picker.Title = mercado.Nome;
                        }
                        // Only Id and Nome are copied, so picker items do not carry Ativo.
                        PickerListaObs.Add(new Mercado { Id = mercado.Id, Nome = mercado.Nome});
                    }
				}
                picker.ItemsSource = PickerListaObs;
			} 		
		}

		/// <summary>
		/// The collection lasts for the page's lifetime and accumulates entries across loads.
		/// </summary>
		ObservableCollection<Mercado> PickerListaObs { get; set; }

		public MenuView()
		{
			InitializeComponent();
			// Only iOS gets a menu icon, and Android keeps the default.
			switch (Device.RuntimePlatform)
			{
				case "iOS":
					Icon = (FileImageSource)"hamburguer.png";
					break;
				case "Android":
					break;
			}
			// For a customer not signed up the market picker and help footer are hidden.
			if (GlobalVariablesClass.statusTypeNavigation == Constants.CheckRegisterPageActive.NotRegistered)
			{
				locationMenu.IsVisible = false;
				footerAjuda.IsVisible = false;
			}
			_connectionService = new ConnectionService();
			_genericRepository = new Repository.GenericRepository();
			navigationService = new Services.General.NavigationService(null);
			baseService = new BaseService();
            dadoMercado = new List<string>();
            PickerListaObs = new ObservableCollection<Mercado>();
			// Not awaited, so the handlers below are attached while the request may still be
			// running.
			LoadMarkets();
			var picker = this.picker;
			picker.SelectedIndexChanged += new EventHandler((sender, args) =>
			{
				// SelectedIndex is -1 when nothing is selected, and that case sends nothing.
				if (picker.SelectedIndex != -1)
				{
                    var result = ((Picker)sender).SelectedItem as Mercado;
					string idMercado = result.Id;
					// The shared list is cleared so it carries exactly one market Id per request.
					dadoMercado.Clear();
					dadoMercado.Add(idMercado);
					AddMercado(dadoMercado);
				}
			});
			// Clearing the selection keeps the tapped row from staying highlighted.
			lstView.ItemSelected += new EventHandler<SelectedItemChangedEventArgs>((sender, e) =>
			{
				((ListView)sender).SelectedItem = null;
			});
		}

		public async void LogoutClicked(object sender, EventArgs args)
		{
			// Cancel leaves the session and stored properties untouched.
			if (await Application.Current.MainPage.DisplayAlert("Deslogar", "Deseja realmente deslogar da sua conta?", "Deslogar", "Cancelar"))
			{
				// Removes every stored property, including "idcript", and the session id kept in
				// Settings and the global, saves, and opens the sign-up, so the next start has no
				// session either.
				Application.Current.Properties.Clear();
                await Application.Current.SavePropertiesAsync();
				Settings.IdCripCad = GlobalVariablesClass.id_criptGlobal = string.Empty;
				await navigationService.NavigateToAsync<ViewModels.RegistrationViewModel>();
			}
		}

		private void Ajuda(object sender, EventArgs args)
		{
		}
	}
}
