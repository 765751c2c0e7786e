/*
 * Lets the user pick one preferred market from a list of checkboxes and send that choice to the
 * server. Each checkbox change adds or removes the market's Id in dadoMercado, and Salvar posts
 * the list only when it holds exactly one Id. On success it stores a flag in the application
 * properties and navigates to the main view model; otherwise it shows the server's message or a
 * connection error.
 */
using Prilarex.Contracts.Repository;
using Prilarex.Contracts.Services.General;
using Prilarex.CustomControls;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Repository;
using Prilarex.Services.General;
using Prilarex.ViewModels;
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Prilarex.GlobalClasses.GlobalVariablesClass;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketChoiceView : ContentPage
    {
        /// <summary>
        /// Ids of the checked markets in the order they were checked; the checkbox handlers fill it
        /// and Salvar reads it.
        /// </summary>
        public List<string> dadoMercado;
        private readonly Services.Market.IMarket _market;
        private INavigationService _navigationService;
        private IGenericRepository _genericRepository;
        public MarketChoiceView()
        {
            InitializeComponent();
            dadoMercado = new List<string>();
            _genericRepository = new GenericRepository();
            _navigationService = new NavigationService();
          
            // Clearing the selection at once keeps a tapped row from staying highlighted, so the
            // checkboxes are the only way to choose.
            lstViewDetalhes.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; };


        }

        public void Handle_CheckChanged(object sender, EventArgs e)//it would be better to wrap Behaviours around controls instead of doing it this way, but this shows code behind aproach
        {
            var checkBox = (Plugin.InputKit.Shared.Controls.CheckBox)sender;

            MercadosClass.Mercado lojaCheck = checkBox.CommandParameter as MercadosClass.Mercado;

            string idLoja = lojaCheck.Id;
            string nomeLoja = lojaCheck.Nome;
            string ativo = lojaCheck.Ativo.ToString();

            // List.Add does not skip duplicates and Remove drops only the first match, so the
            // Count test in Salvar relies on each check being paired with one uncheck.
            if (checkBox.IsChecked)
            {
                dadoMercado.Add(idLoja);
            }

            if (!checkBox.IsChecked)
            {
                dadoMercado.Remove(idLoja);
            }

        }
        /// <summary>
        /// Same add/remove logic as Handle_CheckChanged, but it reads IsChecked once before
        /// branching.
        /// </summary>
        public void AddListaCheck(object sender, EventArgs e)
        {
            var checkBox = (Plugin.InputKit.Shared.Controls.CheckBox)sender;

            var isChecked = checkBox.IsChecked;

            MercadosClass.Mercado parceiroCheck = checkBox.CommandParameter as MercadosClass.Mercado;

            string idparceiro = parceiroCheck.Id;
            string nomeParceiro = parceiroCheck.Nome;
            string ativo = parceiroCheck.Ativo.ToString();

            if (isChecked)
            {
                dadoMercado.Add(idparceiro);
            }

            if (!isChecked)
            {
                dadoMercado.Remove(idparceiro);
            }

        }
        public async void Salvar(object sender, EventArgs args)
        {

            // Exactly one Id is required: two checked markets give Count 2, so only the prompt
            // below is shown, and an empty list gets the same prompt.
            if (dadoMercado != null && dadoMercado.Count == 1)
            {
                Models.Response response = await _genericRepository.AddMarket(GlobalClasses.GlobalVariablesClass.urlPrilarex + "seleciona_mercados", dadoMercado, id_criptGlobal);
                if (response != null)
                {
                    MercadosClass.Mercado m = response.Result as MercadosClass.Mercado;
                    if (response.Mensagem == "true")
                    {

                        // Application properties persist, so the choice survives restarts; the
                        // property is saved before navigation starts.
                        Application.Current.Properties["Selecionadomarket"] = "Selecionado";
                        await Application.Current.SavePropertiesAsync();

                        await _navigationService.NavigateToAsync<MainViewModel>();

                    }
                    // Any Mensagem other than "true" or "false" falls through with no navigation
                    // and no alert.
                    if (response.Mensagem == "false")
                    {
                        int codigomensage = m.Codigo;
                        string mensagem = m.Retorno;
                        await Application.Current.MainPage.DisplayAlert("Erro", mensagem.ToString(), "OK");


                    }
                }
                else
                {
                    // A null response is treated as a failed connection.
                    await Application.Current.MainPage.DisplayAlert("Erro", "Erro de Conexao com o Servidor, por favor tente novamente", "OK");

                }

            }


            else
            {
                await DisplayAlert("", "Selecione apenas um mercado de preferência", "OK");
            }


        }
    }
}
