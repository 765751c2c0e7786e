/*
 * Lists the departments of one market for the current user and opens a manual-offers page for the
 * department the user taps. The constructor shows the loading indicators, binds the page to an
 * observable collection and starts the load without awaiting it. The load copies each department
 * into the collection, skipping repeated ids, and hides the indicators on every outcome. A tap
 * pushes the next page with that department's id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Services.Market;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketsBeaconManualView : ContentPage
	{
		private string idMercado;
		public string id_cript;
		public string foto;
		public List<DeptoBeaconClasses> dptoList;
		private readonly DepartamentoBeaconManager gerenteDepartamento = new DepartamentoBeaconManager();
		/// <summary>
		/// Used as the BindingContext; because it is an ObservableCollection, items added after the
		/// page appears still show up.
		/// </summary>
		private readonly IList<DeptoBeaconClasses> todosDepartamentos = new ObservableCollection<DeptoBeaconClasses>();
		public MarketsBeaconManualView(string idMercado)
		{
			this.idMercado = idMercado;
			InitializeComponent();
			loader.IsVisible = true;
			actInd.IsVisible = true;
			actInd.IsRunning = true;
			carregando.IsVisible = true;
			// Read from a global value, which must already be set before the load at the end of
			// the constructor uses it.
			id_cript = GlobalVariablesClass.id_criptGlobal;
			BindingContext = todosDepartamentos;
			// Clearing the selection keeps a row from staying highlighted after it is chosen.
			lstViewMercados.ItemSelected += (sender, e) =>
			{
				((ListView)sender).SelectedItem = null;
			};
			NavigationPage.SetBackButtonTitle(this, "Voltar");
			CarregaListas(null, null);
		}
		/// <summary>
		/// Runs as async void from the constructor, so the page opens before the data arrives; any
		/// exception is caught here, the spinner hidden and the error told in the notice.
		/// </summary>
		private async void CarregaListas(object sender, EventArgs e)
		{
			try
			{
				var item = await gerenteDepartamento.GetAllDpto(id_cript, idMercado);
				var lIst = item.Codigo;
				// The string "false" in Mensagem means no departments; that branch shows the
				// empty-list text instead of a list.
				if (item.Mensagem != "false")
				{
					dptoList = item.Beacons;
					if (dptoList != null)
					{
						foreach (DeptoBeaconClasses be in dptoList)
						{
							// Adds a department only if its Id is not already listed, so an Id
							// returned twice appears once; only Nome and Id are copied.
							if (todosDepartamentos.All(b => b.Id != be.Id))
							{
								todosDepartamentos.Add(new DeptoBeaconClasses { Nome = be.Nome, Id = be.Id});
							}
						}
					}
					loader.IsVisible = false;
					actInd.IsVisible = false;
					actInd.IsRunning = false;
					actInd.IsEnabled = false;
					carregando.IsVisible = false;
				}
				else
				{
					loader.IsVisible = false;
					actInd.IsVisible = false;
					actInd.IsRunning = false;
					actInd.IsEnabled = false;
					carregando.IsVisible = false;
					noBeaconText.Text = "Nenhum Beacon Cadastrado";
				}
			}
			catch(Exception erra)
			{
				string erro = erra.Message;
				loader.IsVisible = false;
				actInd.IsVisible = false;
				actInd.IsRunning = false;
				actInd.IsEnabled = false;
				carregando.IsVisible = false;
				noBeaconText.Text = "Erro de Conexao com o Servidor, por favor tente novamente";
			}
			
		} 
		/// <summary>
		/// The tapped item is cast to DeptoBeaconClasses, so the list must hold only that type.
		/// </summary>
		public async void ListaProdutosMercado(object sender, ItemTappedEventArgs e)
		{
			DeptoBeaconClasses departamento = (DeptoBeaconClasses)e.Item;
			string Depto = departamento.Nome;
			string idDepto = departamento.Id;
			await Navigation.PushAsync(new NewOfertasManuaisView(idDepto));
		}
	}
}
