/*
 * Loads one department's offers for a page whose rows each show two offers. The constructor stores
 * the department id, binds the page to an empty collection and starts CarregaOfertas without
 * awaiting it, so rows appear as fetched offers are appended. The load sets the title, each
 * column's visibility and whether the old price shows; when nothing comes back, it shows a message
 * instead. Whatever the outcome, the loading indicators are hidden at the end.
 */
using System;
using System.Collections.ObjectModel;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Services.Market;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views
{
    /// <summary>
    /// The offers of a department chosen by hand, two to a row.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewOfertasManuaisView : ContentPage
    {
        private readonly string idDepto;
        private readonly DepartamentoBeaconManager gerenteDepartamento = new DepartamentoBeaconManager();
        private readonly ObservableCollection<OfertasBeaconClasses> todasOfertas = new ObservableCollection<OfertasBeaconClasses>();

        public NewOfertasManuaisView(string idDepto)
        {
            this.idDepto = idDepto;
            InitializeComponent();
            // The collection itself is the binding context, so the XAML binds to it directly and
            // sees each appended offer.
            BindingContext = todasOfertas;
            // Clearing the selection keeps a tapped row from staying selected and lets it be
            // tapped again.
            lstViewOfertas.ItemSelected += (sender, e) => ((ListView)sender).SelectedItem = null;
            // Called after InitializeComponent, since the load writes to named elements.
            CarregaOfertas();
        }

        private async void CarregaOfertas()
        {
            try
            {
                var resposta = await gerenteDepartamento.GetOfertasDpto(GlobalVariablesClass.id_criptGlobal, idDepto);
                lblTitulo.Text = resposta.Titulo;
                if (resposta.Mensagem == "true" && resposta.Ofertas != null)
                {
                    foreach (var oferta in resposta.Ofertas)
                    {
                        oferta.Coluna1Visivel = oferta.Nome1 != null;
                        oferta.Coluna2Visivel = oferta.Nome2 != null;
                        // The old price shows only when its text differs from the new price's
                        // text.
                        oferta.VisibilidadeDePreco1 = oferta.De_preco1 != oferta.Por_preco1;
                        oferta.VisibilidadeDePreco2 = oferta.De_preco2 != oferta.Por_preco2;
                        todasOfertas.Add(oferta);
                    }
                }
                else
                {
                    // Also reached when Mensagem is "true" but Ofertas is null.
                    txtSemOferta.Text = "Nenhuma oferta neste departamento";
                    txtSemOferta.IsVisible = true;
                }
            }
            catch (Exception)
            {
                // Any failure in the load lands here, including a null response when Titulo is
                // read.
                txtSemOferta.Text = "Não foi possível carregar as ofertas";
                txtSemOferta.IsVisible = true;
            }
            actInd.IsRunning = false;
            actInd.IsVisible = false;
            carregando.IsVisible = false;
        }
    }
}
