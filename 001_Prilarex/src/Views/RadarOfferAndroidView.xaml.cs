using System;
using Xamarin.Forms;
using Plugin.Connectivity;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using Plugin.Geolocator;
using System.Net.Http;
using System.Net.Http.Headers;
using Prilarex.Services.Main;
using Prilarex.Services;
using Prilarex.Services.RadarOffer;

namespace Prilarex.Views
{
    public partial class RadarOfferAndroidView : ContentPage
    {
        /// <summary>
        /// Runs the page's XAML load, then binds each named element to its field. Every field stays
        /// null until this has run, so no handler may touch them before it.
        /// </summary>
        void __InitComponentRuntime()
        {
            // Must come first: FindByName only sees names that loading the XAML has already
            // registered.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Prilarex.Views.RadarOfferAndroidView));
            listRank = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "listRank");
            header1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "header1");
            imgBanner = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.ImageCustomRender>(this, "imgBanner");
            header = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "header");
            lblTitulo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblTitulo");
            imgCirculo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imgCirculo");
            lblCountProd = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblCountProd");
            btnSeta = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnSeta");
            lblCount = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblCount");
            lblCountFrase = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblCountFrase");
            txtSemOferta = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "txtSemOferta");
            btnIrEncarte = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnIrEncarte");
            overlayLoader = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentView>(this, "overlayLoader");
            progressControl2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.CircularBarProgress2>(this, "progressControl2");
            gImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.CreateImageG>(this, "gImage");
            progressControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.CircularBarProgress>(this, "progressControl");
            labelLocalizando = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.Carregando>(this, "labelLocalizando");
            SemOferta = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentView>(this, "SemOferta");
            labelTeste = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "labelTeste");
            labelTestes = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "labelTestes");
            btnTentarNovamente = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Prilarex.CustomControls.ButtonTransparent>(this, "btnTentarNovamente");
        }

        async void OnOfertaClicked(object sender, EventArgs e)
        {
            // The cast assumes this handler is only wired to Button instances; any other sender
            // throws InvalidCastException.
            var button = (Button)sender;
            // ClassId picks which half of a two-column row was tapped. A null ClassId throws here,
            // and any value other than the two below leaves the previous nameOf and codigo in
            // place.
            string classId = button.ClassId;

            if (classId.Equals("Coluna1"))
            {
                // The offer object is read from the sibling WideButton1 in the same parent row. If
                // that button is absent or its parameter is not an OfertasClasses, the next line
                // throws NullReferenceException.
                var oferta = button.Parent.FindByName<Button>("WideButton1").CommandParameter as OfertasClasses;
                nameOf = oferta.Nome1;
                codigo = oferta.Codigo1;
            }
            else if (classId.Equals("Coluna2"))
            {
                var oferta = button.Parent.FindByName<Button>("WideButton2").CommandParameter as OfertasClasses;
                nameOf = oferta.Nome2;
                codigo = oferta.Codigo2;
            }

            // nameOf may be null or empty here; string concatenation turns null into an empty
            // string, so the prompt still shows.
            bool confirmado = await DisplayAlert("Confirmar", "Adicionar  " + nameOf + " à lista de compras?", "Sim", "Não");
            if (confirmado)
            {
                // The empty-name check runs only after the shopper has confirmed.
                if (string.IsNullOrEmpty(nameOf))
                {
                    UserDialogs.Instance.Toast("Nome do produto faltando", TimeSpan.FromSeconds(3));
                }
            }
            else
            {
                // Declining sets the button colour to a fixed green.
                button.BackgroundColor = Color.FromHex("#88c06b");
            }
        }

        async void AbrirBanner(string bannerTipo, string BannerValue)
        {
            switch (bannerTipo)
            {
                case "link":
                    // new Uri throws on a null or relative value. Banner types other than "link"
                    // do nothing.
                    Device.OpenUri(new Uri(BannerValue));
                    break;
            }
        }
    }
}
