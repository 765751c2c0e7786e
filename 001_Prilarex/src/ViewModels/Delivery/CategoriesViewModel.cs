/*
 * Loads the categories of one selected Encarte from the server into a bindable list, and opens a
 * category's product page when one is tapped. InitializeAsync takes the Encarte passed in by
 * navigation, stores its Id in GlobalVariablesClass.idEncarte and loads. The refresh command
 * clears the list and reloads with that same global id, so a refresh needs InitializeAsync to have
 * run first. LoadCategories sets IsRefreshing around the request and shows an alert when the
 * server answers with nothing or with anything other than "true". Tapping a category records an
 * analytics event, stores its Codigo_Erp globally and navigates to BuyOnlineViewModel.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Prilarex.Services.Delivery;
using Prilarex.ViewModels.Base;
using Prilarex.Helpers;
using Prilarex.Models.Delivery;

namespace Prilarex.ViewModels.Delivery
{
    public class CategoriesViewModel : ViewModelBase
    {
		private readonly ICategories _categories;

		private Prilarex.Models.Encarte _encarteSelected;

		private bool isRefreshing;

        public string foto;

        /// <summary>
        /// Both command properties are expression-bodied, so each read builds a new RelayCommand
        /// instance.
        /// </summary>
        public ICommand DetailEncarteCommand => new RelayCommand<Prilarex.Models.Delivery.Categorias>(GoToEncarteDetail);
        public ICommand RefreshCommand => new RelayCommand(LoadCategoriesRefreshing);

		private ObservableCollection<Prilarex.Models.Delivery.Categorias> listCategorias;

		public bool IsRefreshing
		{
			get
			{
				return this.isRefreshing;
			}
			set
			{
				base.SetValue<bool>(ref this.isRefreshing, value, "IsRefreshing");
			}
		}

		public Prilarex.Models.Encarte CategoriesIdSelected
		{
			get
			{
				return this._encarteSelected;
			}
			set
			{
				base.SetValue<Prilarex.Models.Encarte>(ref this._encarteSelected, value, "CategoriesIdSelected");
			}
		}

		public ObservableCollection<Prilarex.Models.Delivery.Categorias> Categorias
		{
			get
			{
				return this.listCategorias;
			}
			set
			{
				base.SetValue<ObservableCollection<Prilarex.Models.Delivery.Categorias>>(ref this.listCategorias, value, "Categorias");
			}
		}
		

		public CategoriesViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, ICategories categories) : base(connectionService, navigationService, dialogService)
		{
			this._categories = categories;
			this.Categorias = new ObservableCollection<Prilarex.Models.Delivery.Categorias>();
		}

	

        public async override Task InitializeAsync(object data)
        {
            // data must be a Prilarex.Models.Encarte; any other type throws at this cast, and a
            // null data throws on the next line when Id is read.
            CategoriesIdSelected = ((Prilarex.Models.Encarte)data);
            // The id is kept in a global so that LoadCategoriesRefreshing can reload the same
            // Encarte later without the navigation argument.
            GlobalVariablesClass.idEncarte = CategoriesIdSelected.Id;
			await LoadCategories(GlobalVariablesClass.idEncarte);
		}

		private async void LoadCategoriesRefreshing()
		{
            // Clearing first lets the duplicate-Id check in LoadCategories accept every returned
            // category again.
            this.Categorias.Clear();
            await LoadCategories(GlobalVariablesClass.idEncarte);
            
        }

		/// <summary>
		/// Only adds categories whose Id is not already listed. A refresh clears the list first,
		/// so it shows the server's categories as they are now.
		/// </summary>
		private async Task LoadCategories(string idEnc)
		{
            this.IsRefreshing = true;
            // The URL is the shared base address plus the retorna_categorias_encarte endpoint, and
            // the encrypted user id and the Encarte id go as parameters.
            var result = await this._categories.GetCategories(GlobalVariablesClass.urlPrilarex + "retorna_categorias_encarte", GlobalVariablesClass.id_criptGlobal, idEnc);

			if (result != null)
			{
				if (result.Mensagem == "true")
				{
					foreach (Prilarex.Models.Delivery.Categorias item in result.CategoriasCollection)
					{
						// All returns true on an empty list, so on a first load every item passes
						// unless the response repeats an Id itself; e.g. items with Ids 5, 7, 5
						// add only the first 5 and the 7.
						if (this.Categorias.All((Prilarex.Models.Delivery.Categorias b) => b.Id != item.Id))
						{
							// A fresh Categorias is added, with only these four fields copied from
							// the response item.
							this.Categorias.Add(new Prilarex.Models.Delivery.Categorias
							{
								Nome = item.Nome,
								Id = item.Id,
								Codigo_Erp = item.Codigo_Erp,
								Descricao = item.Descricao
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

			// Reached after either alert as well as after a successful fill, so the refresh
			// indicator stops on every path that does not throw.
			this.IsRefreshing = false;
		}

        private async void GoToEncarteDetail(Models.Delivery.Categorias categorias)
        {
            // A null argument does nothing.
            if (categorias != null)
            {
                var nome = categorias.Nome;
                var id = categorias.Id;
                var codigo = categorias.Codigo_Erp;

                // Codigo_Erp goes into a global as well as travelling inside the navigation
                // parameter.
                GlobalVariablesClass.codigo_ERP = categorias.Codigo_Erp;

                var tracker = new Dictionary<string, string>()
                        {
                            { "Nome", nome },
                        };
                // The event carries only the category name; the id and codigo read above are not
                // sent.
                Analytics.TrackEvent("Categories Clicado", tracker);
                await _navigationService.NavigateToAsync<BuyOnlineViewModel>(categorias);
            }
        }
    }
}
