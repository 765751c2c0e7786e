/*
 * Loads the list of markets for the stored encrypted id when the page is built, showing an
 * activity indicator while it loads. Each market goes into an observable collection that is the
 * page's binding context, with street and city joined into one address. Markets whose Id is
 * already in the collection are skipped, so a repeated load only adds new ones. Tapping a market
 * opens a MarketsBeaconManualView for its Id, and another handler opens the shopping list.
 */
using System;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Prilarex.Services.RadarOffer;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Prilarex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OfertasBeaconManuaisView : ContentPage
	{

        public string id_cript;

        EncarteManager gerenteEncarte = new EncarteManager();
		public List<EncarteClasses> mercadoList;

		/// <summary>
		/// Bound as BindingContext, so each Add shows up in the list; it is never cleared, so
		/// entries build up across loads.
		/// </summary>
		IList<EncarteClasses> todosMercados = new ObservableCollection<EncarteClasses>();
        
		public OfertasBeaconManuaisView()
		{
			InitializeComponent();

            actInd.IsVisible = true;
            actInd.IsRunning = true;
            carregando.IsVisible = true;

            var badge = Prilarex.GlobalClasses.GlobalVariablesClass.count_noti;

			BindingContext = todosMercados; // Popular


            // Handler when an item is selected
            lstViewMercados.ItemSelected += (sender, e) => {
				// Cast the sender into the control
				var ListView = (ListView)sender;
				// Clean the item from the row when the user returns
				ListView.SelectedItem = null;

			};
            
			// Must be set before CarregaListas runs, because that method passes it to GetAll.
			id_cript = GlobalClasses.GlobalVariablesClass.id_criptGlobal;

            // Both arguments are ignored. As an async void call, it lets the constructor return
            // before loading ends.
            CarregaListas(null, null);
        }

        public async void IrListaCompras(Object sender, EventArgs args)
        {
            await AppContainer.Resolve<INavigationService>().NavigateToAsync<ShopListViewModel>();
        }

		public async void CarregaListas(Object sender, EventArgs e)
        {
            try
            {
                
                var resposta = await gerenteEncarte.GetAll(id_cript);

                mercadoList = resposta.Mercados;

                if (mercadoList != null)
                {
                    foreach (Models.EncarteClasses be in mercadoList)
                    {

                        // Example: if the collection holds Id 5 and the response holds Ids 5 and
                        // 7, only 7 is added.
                        if (todosMercados.All(b => b.Id != be.Id)) // Verificar se existe item duplicado
                        {
                            string enderecoCidade;

                            // "Rua A" and "Centro" give "Rua A, Centro".
                            enderecoCidade = be.Endereco + ", " + be.Cidade;


                            todosMercados.Add(new EncarteClasses {
                                Nome = be.Nome,
                                Id = be.Id,
                                Endereco = enderecoCidade
                             });

                        }

                    }


                }

                // The indicator is stopped after a successful load; if GetAll throws, the catch
                // stops it and shows the error alert.
                actInd.IsVisible = false;
                actInd.IsRunning = false;
                actInd.IsEnabled = false;
                carregando.IsVisible = false;
            }
            catch (Exception exec)
            {
                var excp = exec.Message;
                // The indicator is stopped on failure too, so it never keeps spinning behind the
                // alert.
                actInd.IsVisible = false;
                actInd.IsRunning = false;
                actInd.IsEnabled = false;
                carregando.IsVisible = false;
                await DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");
            }

        }

		public async void DepartamentosMercado(object sender, ItemTappedEventArgs e)
		{
			var mercado = (Models.EncarteClasses)e.Item;

            var segListEnc = mercado.Nome;

			var idMercado = mercado.Id;

				// The page is pushed onto this page's own navigation stack.
				await Navigation.PushAsync(new MarketsBeaconManualView(idMercado));

		}

	}
}
