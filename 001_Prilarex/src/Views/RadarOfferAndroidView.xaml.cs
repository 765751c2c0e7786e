/*
 * Shows the offers tied to the first beacon in range. It asks the back end for them and fills a
 * header, an optional banner and a two-column offer list from the answer, or it shows a no-offer
 * panel. The loaded result is kept in `radar`, and the banner tap, the price dialog and the reload
 * after an add all read it from there. Taps let the customer add an offer to the shopping list,
 * like a product, open the banner's link or move to the shopping list, flyers and manual offer
 * pages.
 */
using System;
using Xamarin.Forms;
using Plugin.Connectivity;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using Plugin.Geolocator;
using System.Net.Http;
using System.Net.Http.Headers;
using Prilarex.Models;
using Prilarex.Services;
using Prilarex.Services.RadarOffer;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FFImageLoading.Svg.Forms;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Interfaces;
using Prilarex.Services.Delivery;
using Prilarex.Services.LikeService;
using Prilarex.ViewModels;

namespace Prilarex.Views
{
    public partial class RadarOfferAndroidView : ContentPage
    {
        /// <summary>
        /// Name and code of the last offer chosen for the shopping list; `AddListaCompras` and
        /// `OnOfertaClicked` set both before the confirmation dialog.
        /// </summary>
        public string nameOf;
        public string codigo;
        /// <summary>
        /// Last result loaded by `CarregaOfertas`, null until the first answer arrives, so its
        /// readers go through null-conditional access.
        /// </summary>
        private RadarOfferClass radar;

        /// <summary>
        /// Shows the loader while the offers of the beacon in range load.
        /// </summary>
        public RadarOfferAndroidView()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "Voltar");
            // `CarregaOfertas` is async void, so the constructor returns while the request runs
            // and the loader overlay stays up until it ends.
            CarregaOfertas();
        }

        /// <summary>
        /// The offers of the first beacon in range ("uuid,major,minor"); with none in range the
        /// page offers to connect by hand or to try again.
        /// </summary>
        private async void CarregaOfertas()
        {
            SemOferta.IsVisible = false;
            overlayLoader.IsVisible = true;
            // With an empty or missing tag list no request is made and the no-offer panel shows at
            // once.
            var beacons = GlobalVariablesClass.listadetagsFinal;
            if (beacons == null || beacons.Count == 0)
            {
                overlayLoader.IsVisible = false;
                SemOferta.IsVisible = true;
                return;
            }
            // The tag is split on commas and passed as parts 0, 2, 1: the tag "abc,10,20" sends
            // "abc", "20", "10" in that order.
            var beacon = beacons[0].Split(',');
            var resposta = await AppContainer.Resolve<IRadarOffer>().GetOfferBeacon(GlobalVariablesClass.urlPrilarex + "retorna_ofertas_beacon", beacon[0], beacon[2], beacon[1], GlobalVariablesClass.id_criptGlobal);
            // The loader hides before the null check, so it goes away whether or not an answer
            // came.
            overlayLoader.IsVisible = false;
            if (resposta == null)
            {
                SemOferta.IsVisible = true;
                return;
            }
            // `Result` is cast and the banner is applied before `IsSuccess` is checked, so a
            // banner shows even when the answer carries no offers.
            radar = (RadarOfferClass)resposta.Result;
            imgBanner.Source = radar.Banner?.Foto;
            header1.IsVisible = radar.Banner != null;
            if (resposta.IsSuccess)
            {
                lblTitulo.Text = radar.Titulo;
                // A missing product list counts as 0.
                lblCountProd.Text = (radar.Produtos?.Count ?? 0).ToString();
                lblCount.Text = radar.Count_ofertas.ToString();
                // Only a count of exactly 1 takes the singular; 0 and 2 or more get the plural
                // phrase.
                lblCountFrase.Text = radar.Count_ofertas == 1 ? "oferta perto de você" : "ofertas perto de você";
                header.IsVisible = true;
                txtSemOferta.IsVisible = false;
                btnIrEncarte.IsVisible = false;
                foreach (var oferta in radar.Ofertas)
                {
                    // A column shows only when its product name is present, so a row with one
                    // offer leaves the second column hidden.
                    oferta.Coluna1Visivel = oferta.Nome1 != null;
                    oferta.Coluna2Visivel = oferta.Nome2 != null;
                    // The "from" price shows only when it differs from the "by" price: 5,99
                    // against 4,99 shows both, equal prices show one.
                    oferta.VisibilidadeDePreco1 = oferta.De_preco1 != oferta.Por_preco1;
                    oferta.VisibilidadeDePreco2 = oferta.De_preco2 != oferta.Por_preco2;
                }
                // A new collection replaces the binding context on every load, so items are never
                // merged with the previous list.
                listRank.BindingContext = new ObservableCollection<OfertasClasses>(radar.Ofertas);
            }
            else
            {
                // When the answer is not a success, its `Titulo` becomes the no-offer message and
                // the button to the flyers page appears.
                header.IsVisible = false;
                listRank.BindingContext = new ObservableCollection<OfertasClasses>();
                txtSemOferta.Text = radar.Titulo;
                txtSemOferta.IsVisible = true;
                btnIrEncarte.IsVisible = true;
            }
        }

        /// <summary>
        /// Only the banner's type and value are passed; `AbrirBanner` decides what a tap does.
        /// </summary>
        void BannerTapped(object sender, EventArgs e) => AbrirBanner(radar?.Banner?.Tipo, radar?.Banner?.Valor);

        /// <summary>
        /// The title and the count of the list's products here lead to the shopping list.
        /// </summary>
        async void IrListaLabel(object sender, EventArgs e) => await AppContainer.Resolve<INavigationService>().NavigateToAsync<ShopListViewModel>();

        /// <summary>
        /// Same destination as `IrListaLabel`, wired to a different element.
        /// </summary>
        async void IrListaLabel2(object sender, EventArgs e) => await AppContainer.Resolve<INavigationService>().NavigateToAsync<ShopListViewModel>();

        /// <summary>
        /// Same destination as `IrListaLabel`, wired to a further tap gesture.
        /// </summary>
        async void OnTapGestureRecognizerTapped(object sender, EventArgs e) => await AppContainer.Resolve<INavigationService>().NavigateToAsync<ShopListViewModel>();

        /// <summary>
        /// The prices here of the products on the customer's shopping list.
        /// </summary>
        async void IrPrecos(object sender, EventArgs e)
        {
            // A missing product list is treated as empty, so the dialog then shows the no-product
            // message.
            var produtos = radar?.Produtos ?? new List<OfertasProdutos>();
            // The dialog is titled with the header text, and each product gets one line as "Nome:
            // Preco Unidade".
            await DisplayAlert(lblTitulo.Text, produtos.Count == 0
                ? "Nenhum produto da sua lista de compras neste departamento."
                : string.Join("\n", produtos.Select(p => p.Nome + ": " + p.Preco + " " + p.Unidade)), "OK");
        }

        async void IrEncartePage(object sender, EventArgs e) => await AppContainer.Resolve<INavigationService>().NavigateToAsync<EncartesViewModel>();

        /// <summary>
        /// Clearing the selection leaves no row highlighted, and because `ItemSelected` fires only
        /// on a change, the same row can be tapped again.
        /// </summary>
        void OnSelection(object sender, SelectedItemChangedEventArgs e) => listRank.SelectedItem = null;

        /// <summary>
        /// Ranges the beacons again and loads the offers of the one in range.
        /// </summary>
        void RefreshPage(object sender, EventArgs e)
        {
            // `StartRanging` is not awaited, so the reload that follows reads `listadetagsFinal`
            // as it stands at this moment.
            DependencyService.Get<IAltBeaconService>().StartRanging();
            CarregaOfertas();
        }

        /// <summary>
        /// Pushed on this page's own navigation stack rather than through the navigation service.
        /// </summary>
        async void IrOfertasManuais(object sender, EventArgs e) => await Navigation.PushAsync(new OfertasBeaconManuaisView());

        /// <summary>
        /// Adds the offer of the tapped column ("Coluna1" or "Coluna2") to the shopping list once
        /// the customer confirms.
        /// </summary>
        async void AddListaCompras(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var oferta = (OfertasClasses)button.CommandParameter;
            // Any `ClassId` other than "Coluna1" takes the second column's name and code.
            nameOf = button.ClassId == "Coluna1" ? oferta.Nome1 : oferta.Nome2;
            codigo = button.ClassId == "Coluna1" ? oferta.Codigo1 : oferta.Codigo2;
            if (!await DisplayAlert("Confirmar", "Adicionar  " + nameOf + " à lista de compras?", "Sim", "Não"))
                return;
            // Quantity "1" is sent for every add.
            var retorno = await AppContainer.Resolve<IShoppingCart>().AddListCompras(GlobalVariablesClass.urlPrilarex + "adiciona_lista_de_compras", GlobalVariablesClass.id_criptGlobal, codigo, nameOf, "1");
            // On failure the toast shows `Retorno`, or `Message` when `Retorno` is null.
            UserDialogs.Instance.Toast(retorno.IsSuccess ? nameOf + " adicionado à lista de compras" : retorno.Retorno ?? retorno.Message, TimeSpan.FromSeconds(3));
            // Reloading after a successful add refreshes the product count and prices shown in the
            // header.
            if (retorno.IsSuccess)
                CarregaOfertas();
        }

        /// <summary>
        /// The row's offer arrives as the tap parameter; `Like1` likes the first column's product
        /// and `Like2` the second's.
        /// </summary>
        void Like1(object sender, EventArgs e) => Like((SvgCachedImage)sender, ((OfertasClasses)((TappedEventArgs)e).Parameter).Id1);

        void Like2(object sender, EventArgs e) => Like((SvgCachedImage)sender, ((OfertasClasses)((TappedEventArgs)e).Parameter).Id2);

        /// <summary>
        /// The back end toggles the like, and so does the heart; the back end's answer shows.
        /// </summary>
        async void Like(SvgCachedImage like, string id)
        {
            var retorno = await AppContainer.Resolve<ILike>().LikeOffer(GlobalVariablesClass.urlPrilarex + "like", GlobalVariablesClass.id_criptGlobal, id, "produto_encarte");
            // A null or failed answer leaves the heart unchanged and shows nothing.
            if (retorno == null || !retorno.IsSuccess)
                return;
            // The heart flips only after the back end confirms, so its look follows the server's
            // toggle.
            Utils.ToggleLike(like);
            UserDialogs.Instance.Toast(retorno.Retorno, TimeSpan.FromSeconds(3));
        }
        /// <summary>
        /// Loads the page's XAML and stores each named element in its field; `InitializeComponent`
        /// must have run before any handler touches these fields.
        /// </summary>
        void __InitComponentRuntime()
        {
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

        /// <summary>
        /// Offers a column's product for the shopping list, confirming first.
        /// </summary>
        async void OnOfertaClicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            string classId = button.ClassId;

            // The offer is read from the `CommandParameter` of the sibling "WideButton1" or
            // "WideButton2" in the same parent, not from the tapped button. Any other `ClassId`
            // leaves `nameOf` and `codigo` at their previous values.
            if (classId.Equals("Coluna1"))
            {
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

            bool confirmado = await DisplayAlert("Confirmar", "Adicionar  " + nameOf + " à lista de compras?", "Sim", "Não");
            if (confirmado)
            {
                // After the customer confirms, a missing name only raises a toast.
                if (string.IsNullOrEmpty(nameOf))
                {
                    UserDialogs.Instance.Toast("Nome do produto faltando", TimeSpan.FromSeconds(3));
                }
            }
            else
            {
                // Declining the dialog recolours the tapped button.
                button.BackgroundColor = Color.FromHex("#88c06b");
            }
        }

        async void AbrirBanner(string bannerTipo, string BannerValue)
        {
            // Only the "link" type acts, opening `BannerValue` as a URI through the device. Any
            // other type, or null, does nothing.
            switch (bannerTipo)
            {
                case "link":
                    Device.OpenUri(new Uri(BannerValue));
                    break;
            }
        }
    }
}
