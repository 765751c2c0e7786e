/*
 * Shows a list of offers in which each row renders up to two offer columns. The columns are built
 * in code by CreateOfferCell and CreateOfferColumn and bound to row-model properties ending in "1"
 * or "2". The constructor installs that template, reads the saved store preference into IdFilial,
 * and then starts loading offers. Like and share handlers toggle the pop-up layers
 * (StackLayoutLike, p1MostraPop, p2MostraPop), then POST to App.Url for the flyer picked by the
 * button's CommandParameter. Click_BuscarOfertas instead publishes a Store and an empty cart on
 * App and opens a modal pop-up; each of these paths reports caught exceptions as text.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prilarex.Interfaces;
using Akavache;
using Prilarex.ModelApp;
using Prilarex.ModelS;
using System.Linq;
using System.IO;
using System.Net.Http;
using System.Net;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Prilarex.Controller;
using Prilarex.CustomControls;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Essentials;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAllOffersView : ContentPage
    {

        /// <summary>
        /// Calls opacity and shows StackLayoutLike, then replaces App.Current.MainPage with a new
        /// HomePagePrilarex, so this page is dropped as the app root rather than popped from a
        /// navigation stack.
        /// </summary>
        void search(object sender, EventArgs args)
        {
            opacity();
            StackLayoutLike.IsVisible = true;
            App.Current.MainPage = new HomePagePrilarex();
        }

        /// <summary>
        /// The sender's CommandParameter must parse as an integer id, which picks the first
        /// StoreEncartes whose SecondListData holds an item with that id. When nothing matches,
        /// encarte is null, and the exception from reading Referencia lands in the catch, which
        /// opens VoteEncarte with the exception text.
        /// </summary>
        private async void Click_BuscarOfertas(object sender, EventArgs e)
        {
            try
            {
                opacity();
                StackLayoutLike.IsVisible = true;
                var item = (Button)sender;

                // The list's current ItemsSource is cast to List<StoreEncartes> and kept in
                // App.modelEncartes; any other collection type makes the cast throw, which the
                // catch below handles.
                App.modelEncartes = (List<StoreEncartes>)lstOfertasAll.ItemsSource;

                var encarte = App.modelEncartes.FirstOrDefault(a => a.SecondListData.Any(x => x.Id == Int32.Parse(item.CommandParameter.ToString())));

                // Builds the store context read by the next page: Referencia is converted to the
                // numeric Id (for example "15" gives 15), Digital and Filial are copied from the
                // flyer, and Secao is fixed to "0".
                Store modelStore = new Store();
                modelStore.Id = Convert.ToInt32(encarte.Referencia);
                modelStore.Digital = encarte.Digital;
                modelStore.Secao = "0";
                modelStore.Filial = encarte.Filial;

                // The shared cart list is replaced with an empty one before App.modelStore is set,
                // so the pop-up starts with no items for the newly chosen store.
                App.listCarrinho = new List<Carrinho>();
                App.modelStore = modelStore;

                await Navigation.PushModalAsync(new PopUpBuscarOfertas());
            }

            catch (Exception err)
            {
                await Navigation.PushModalAsync(new VoteEncarte(err.ToString()));
            }
        }

        /// <summary>
        /// The item template is set before any data arrives. GetPreferences contains no await, so
        /// it runs to completion and sets IdFilial before LoadOffers is called. The value
        /// LoadOffers returns is not awaited, so the constructor can finish while loading still
        /// runs.
        /// </summary>
        public SearchAllOffersView()
        {
            InitializeComponent();
            lstView.ItemTemplate = new DataTemplate(CreateOfferCell);
            GetPreferences();
            LoadOffers();

        }

        /// <summary>
        /// Shows the first pop-up layer and hides the second; Click_Like2 does the reverse, so
        /// after either handler at most one of the two layers is visible.
        /// </summary>
        void Click_Like(object sender, EventArgs e)
        {
            p1MostraPop.IsVisible = true;
            p2MostraPop.IsVisible = false;
        }
        void Click_Like2(object sender, EventArgs e)
        {
            p1MostraPop.IsVisible = false;
            p2MostraPop.IsVisible = true;
        }

        /// <summary>
        /// Hides only the outer StackLayoutLike overlay; the visibility of p1MostraPop and
        /// p2MostraPop is left as it was.
        /// </summary>
        void Click_Voltar(object sender, EventArgs e)
        {         
            StackLayoutLike.IsVisible = false;
        }
        /// <summary>
        /// Both pop-up layers are hidden before Share runs, so the pop-up closes even when the
        /// share request fails.
        /// </summary>
        void Send_Share(object sender, EventArgs e)
        {
            opacity();
            p1MostraPop.IsVisible = false;
            p2MostraPop.IsVisible = false;
            Share(sender);
        }

        /// <summary>
        /// Parses CommandParameter as a flyer Id and finds it in App.FestivalEndcartes. It then
        /// POSTs the flyer's Id, Digital and Filial as query parameters to Post_Share_Encarte and
        /// hands the result to the platform share service. A missing flyer (null encarte), a
        /// non-numeric parameter or a failed request all end in the catch, which shows the
        /// exception text through ISendAswerMessage.
        /// </summary>
        public void Share(object sender)
        {
            try
            {
                var item = (Button)sender;
                int indice = Int32.Parse(item.CommandParameter.ToString());

                var encarte = App.FestivalEndcartes.FirstOrDefault(x => x.Id == indice);
                var FilialID = encarte.Filial;
                var Digital = encarte.Digital;

                // For example, Id 7 and Filial 3 produce App.Url +
                // "/encartes/Post_Share_Encarte/?id=7&digital=" + Digital + "&filialID=3".
                // Everything travels in the query string, so the POST carries an empty body and
                // ContentLength is set to 0.
                System.Net.HttpWebRequest webRequestLike = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(App.Url + "/encartes/Post_Share_Encarte/?id=" + encarte.Id + "&digital=" + Digital + "&filialID=" + FilialID);
                webRequestLike.Method = "POST";
                webRequestLike.ContentLength = 0;
                webRequestLike.ContentType = "application/x-www-form-urlencoded";

                // GetResponse is synchronous and blocks the calling thread, here the event
                // handler's thread, until the server answers. An error status surfaces as a
                // WebException that goes to the catch.
                System.Net.HttpWebResponse webResponseLike = (System.Net.HttpWebResponse)webRequestLike.GetResponse();
                StreamReader readerWebResponseLike = new StreamReader(webResponseLike.GetResponseStream());
                string s1 = readerWebResponseLike.ReadToEnd();

                DetalhesLogResult objLike = new DetalhesLogResult();
                objLike.Codigo = 0;
                objLike.Texto = "Share";


                LogResult obs1 = new LogResult();
                obs1.Sucess = true;
                obs1.Message = "Encarte compartilhado com sucesso";

                // The platform share call receives IdFilial, the store parsed from preferences,
                // together with the flyer's Digital value; the flyer's own Filial goes only into
                // the POST above.
                DependencyService.Get<ISendShare>().SendShare(IdFilial, Digital);
            }
            catch (Exception ex)
            {
                DependencyService.Get<ISendAswerMessage>().MessageAswer(ex.ToString());
            }
        }
        /// <summary>
        /// Takes the first saved Preferences row and removes every "LJ" from its store code before
        /// parsing, so "LJ012" becomes "012" and IdFilial becomes 12. No rows (null preferences) or
        /// a non-numeric remainder make this throw; the error is shown as text, and IdFilial keeps
        /// its previous value.
        /// </summary>
        async void GetPreferences()
        {
            try
            {

                SQLiteController sqlite = new SQLiteController();
                Preferences preferences = sqlite.getPreferences().FirstOrDefault();
                IdFilial = Int32.Parse(preferences.store.Replace("LJ", ""));

            }
            catch (Exception erro)
            {
                DependencyService.Get<ISendAswerMessage>().MessageAswer(erro.ToString());
            }
        }

        /// <summary>
        /// Same steps as Send_Share, but sends a like: opacity is applied and both pop-up layers
        /// close before the request.
        /// </summary>
        void Like_Send(object sender, EventArgs args)
        {
            opacity();
            p1MostraPop.IsVisible = false;
            p2MostraPop.IsVisible = false;
            Like(sender);
        }

        /// <summary>
        /// Closes both pop-up layers without sending anything; StackLayoutLike is left as it is.
        /// </summary>
        void Close_Pop(object sender, EventArgs args)
        {
            opacity();
            p1MostraPop.IsVisible = false;
            p2MostraPop.IsVisible = false;
        }
        /// <summary>
        /// Follows the same lookup and empty-body POST pattern as Share, against Post_Like_Encarte.
        /// Exceptions raised before or after the awaited reload are caught here and shown as text.
        /// </summary>
        public async void Like(object sender)
        {
            try
            {
                var item = (Button)sender;
                int indiceEncarte = Int32.Parse(item.CommandParameter.ToString());

                var encarte = App.FestivalEndcartes.FirstOrDefault(x => x.Id == indiceEncarte);

                var FilialID = encarte.Filial;
                var Digital = encarte.Digital;

                System.Net.HttpWebRequest webRequestLike = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(App.Url + "/encartes/Post_Like_Encarte/?id=" + encarte.Id + "&digital=" + Digital + "&filialID=" + FilialID);
                webRequestLike.Method = "POST";
                webRequestLike.ContentLength = 0;
                webRequestLike.ContentType = "application/x-www-form-urlencoded";

                System.Net.HttpWebResponse webResponseLike = (System.Net.HttpWebResponse)webRequestLike.GetResponse();
                StreamReader readerWebResponseLike = new StreamReader(webResponseLike.GetResponseStream());
                string s1 = readerWebResponseLike.ReadToEnd();

                DetalhesLogResult objLike = new DetalhesLogResult();
                objLike.Codigo = 0;
                objLike.Texto = "Like";

               // The offers reload only after the like POST has returned, so reloaded data is
               // fetched after the server recorded the like.
               await LoadOffers();
            }
            catch (Exception err)
            {
                DependencyService.Get<ISendAswerMessage>().MessageAswer(err.ToString());
            }
        }

        /// <summary>
        /// With more than one offer, the list steps back one item, and the index returned by
        /// ScrollToPreviousItem goes to MenosMais; taps are ignored while the list is scrolling
        /// vertically. With one offer or none, the button's CommandParameter is parsed as the index
        /// instead.
        /// </summary>
        void MenosMais_No(object sender, EventArgs args)
        {
            if (Ofertas.Count > 1)
            {
                if (lstView.IsScrollingVertically)
                {
                    return;
                }

                else
                {
                    var indice = lstView.ScrollToPreviousItem();
                    MenosMais(indice);
                }
            }
            else
            {
                var item = (Button)sender;
                int indice = Int32.Parse(item.CommandParameter.ToString());
                MenosMais(indice);
            }
        }

        /// <summary>
        /// Mirror of MenosMais_No: with more than one offer it steps forward with ScrollToNextItem
        /// and passes that index to MaisMenos, ignoring taps during vertical scrolling; otherwise
        /// it parses the button's CommandParameter.
        /// </summary>
        void MaisMenos_No(object sender, EventArgs args)
        {
            if (Ofertas.Count > 1)
            {
                if (lstView.IsScrollingVertically)
                {
                    return;
                }

                else
                {
                    var indice = lstView.ScrollToNextItem();
                    MaisMenos(indice);
                }
            }
            else
            {
                var item = (Button)sender;
                int indice = Int32.Parse(item.CommandParameter.ToString());
                MaisMenos(indice);
            }
        }

        /// <summary>
        /// Each cell is a grid of two equal star columns: column 0 binds properties ending in "1"
        /// and column 1 those ending in "2", so one row model carries two offers side by side. The
        /// two calls differ in their StyleId arrays (column 0 has no name StyleId), like-icon
        /// source and like-icon margin, and in the handlers they pass.
        /// </summary>
        ViewCell CreateOfferCell()
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            grid.Children.Add(CreateOfferColumn(0, "1", "LikeOne", new Thickness(25, 0, 0, 0),
                new[] { "frameColuna1", null, "de", "por1", "limite1", "LayoutMenosMais1", "BtnDiminuir1", "Qnt1", "BtnAumentar1", "btnLikes1", "btnShare1" },
                BtnDiminuir1_Clicked, BtnAumentar1_Clicked, Like1));

            grid.Children.Add(CreateOfferColumn(1, "2", "LikeSecond", new Thickness(25),
                new[] { "frameColuna2", "name1", "de1", "por2", "limite2", "LayoutMenosMais2", "BtnDiminuir2", "Qnt2", "BtnAumentar2", "btnLikes2", "btnShare2" },
                BtnDiminuir2_Clicked, BtnAumentar2_Clicked, Like2));

            return new ViewCell { View = grid };
        }

        /// <summary>
        /// index selects the row model's property set, e.g. index "2" binds "Foto2", "Nome2" and
        /// "Coluna2Visivel". names must hold 11 entries in this order: frame, name, old price, new
        /// price, limit, quantity layout, minus, quantity, plus, like, share.
        /// </summary>
        FrameCustom CreateOfferColumn(int column, string index, string likeSource, Thickness likeMargin, string[] names,
            EventHandler diminuirClicked, EventHandler aumentarClicked, EventHandler likeTapped)
        {
            // The frame's visibility follows ColunaNVisivel, which lets a row model hide one of
            // its two columns, for example when it holds only one offer.
            var frame = new FrameCustom
            {
                StyleId = names[0],
                Margin = new Thickness(4, 2, 4, 2),
                HasShadow = false,
                OutlineColor = Color.White
            };
            frame.SetBinding(VisualElement.IsVisibleProperty, "Coluna" + index + "Visivel");
            Grid.SetColumn(frame, column);

            var grid = new Grid();
            Grid.SetColumn(grid, column);
            // Adds seven Auto-height rows for image, name, old price, new price, limit, divider
            // and cart controls. The second column is a fixed 40 units, and every child spans both
            // columns.
            for (int i = 0; i < 7; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

            var foto = new CachedImage
            {
                LoadingPlaceholder = "logocinzaEncarte.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                WidthRequest = 65,
                HeightRequest = 85
            };
            foto.SetBinding(CachedImage.SourceProperty, "Foto" + index);
            // The product image and the highlight image share row 0. The 45x45 highlight sits at
            // the top right over the product photo and shows only when VisivelDestaqueFotoN is
            // true.
            grid.Children.Add(foto, 0, 0);
            Grid.SetColumnSpan(foto, 2);

            var destaque = new CachedImage
            {
                Margin = new Thickness(2),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                WidthRequest = 45,
                HeightRequest = 45
            };
            destaque.SetBinding(CachedImage.SourceProperty, "Destaque_foto" + index);
            destaque.SetBinding(VisualElement.IsVisibleProperty, "VisivelDestaqueFoto" + index);
            grid.Children.Add(destaque, 0, 0);
            Grid.SetColumnSpan(destaque, 2);

            var nome = new Label
            {
                StyleId = names[1],
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Start
            };
            nome.SetBinding(Label.TextProperty, "Nome" + index);
            grid.Children.Add(nome, 0, 1);
            Grid.SetColumnSpan(nome, 2);

            var de = new LineTrought
            {
                StyleId = names[2],
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Silver
            };
            de.SetBinding(VisualElement.IsVisibleProperty, "VisibilidadeDePreco" + index);
            // The binding's stringFormat prefixes the value, so a De_preco of "9,99" shows as "De:
            // 9,99"; the struck-through label is shown only when VisibilidadeDePrecoN is true.
            de.SetBinding(Label.TextProperty, new Binding("De_preco" + index, stringFormat: "De: {0}"));
            grid.Children.Add(de, 0, 2);
            Grid.SetColumnSpan(de, 2);

            var por = new Label
            {
                StyleId = names[3],
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.RuntimePlatform == Device.iOS ? 16 : 18
            };
            por.SetBinding(Label.TextProperty, new Binding("Por_preco" + index, stringFormat: "Por: {0}"));
            // SetDynamicResource ties the color to the GreenColor resource, so replacing that
            // resource later recolors the label; the buttons below use the same mechanism.
            por.SetDynamicResource(Label.TextColorProperty, "GreenColor");
            grid.Children.Add(por, 0, 3);
            Grid.SetColumnSpan(por, 2);

            var limite = new Label
            {
                StyleId = names[4],
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold
            };
            limite.SetBinding(Label.TextProperty, "Observacao" + index);
            limite.SetDynamicResource(Label.TextColorProperty, "RedColor");
            grid.Children.Add(limite, 0, 4);
            Grid.SetColumnSpan(limite, 2);

            var linha = new BoxView
            {
                BackgroundColor = Color.LightGray,
                Opacity = 0.3,
                HeightRequest = 1
            };
            grid.Children.Add(linha, 0, 5);
            Grid.SetColumnSpan(linha, 2);

            var layoutMenosMais = new StackLayout
            {
                StyleId = names[5],
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // The stepper and the "Adicionar na lista" button both occupy row 6. CarrinhoN and
            // VisivelBtnCarrinhoN decide which of the two shows, so the row model must keep them
            // consistent to avoid overlap.
            layoutMenosMais.SetBinding(VisualElement.IsVisibleProperty, "Carrinho" + index);

            var diminuir = new Button
            {
                StyleId = names[6],
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "－",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button))
            };
            diminuir.SetDynamicResource(VisualElement.BackgroundColorProperty, "GreenColor");
            // A tap raises both the Clicked handler passed in and the bound DiminuiCommandN. The
            // "." binding makes the row model itself the command parameter.
            diminuir.Clicked += diminuirClicked;
            diminuir.SetBinding(Button.CommandParameterProperty, ".");
            // The binding source is lstView, so the command is resolved on the list view's
            // BindingContext rather than on the row model that each cell is bound to.
            diminuir.SetBinding(Button.CommandProperty, new Binding("BindingContext.DiminuiCommand" + index, BindingMode.OneWay, source: lstView));
            layoutMenosMais.Children.Add(diminuir);

            var quantidade = new Label
            {
                StyleId = names[7],
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(15, 0, 15, 0)
            };
            quantidade.SetBinding(Label.TextProperty, new Binding("Quantidade_Carrinho" + index, BindingMode.TwoWay));
            layoutMenosMais.Children.Add(quantidade);

            var aumentar = new Button
            {
                StyleId = names[8],
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "＋",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button))
            };
            aumentar.SetDynamicResource(VisualElement.BackgroundColorProperty, "GreenColor");
            aumentar.Clicked += aumentarClicked;
            aumentar.SetBinding(Button.CommandParameterProperty, ".");
            // Like the minus button, plus fires both the passed-in Clicked handler and
            // AumentarCommandN resolved through lstView's BindingContext, with the row model as
            // parameter.
            aumentar.SetBinding(Button.CommandProperty, new Binding("BindingContext.AumentarCommand" + index, BindingMode.OneWay, source: lstView));
            layoutMenosMais.Children.Add(aumentar);

            grid.Children.Add(layoutMenosMais, 0, 6);
            Grid.SetColumnSpan(layoutMenosMais, 2);

            var adicionar = new Button
            {
                Text = "Adicionar na lista",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            adicionar.SetDynamicResource(VisualElement.BackgroundColorProperty, "GreenColor");
            adicionar.SetBinding(VisualElement.IsVisibleProperty, "VisivelBtnCarrinho" + index);
            adicionar.SetBinding(Button.CommandParameterProperty, ".");
            adicionar.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddShopListCommand" + index, BindingMode.OneWay, source: lstView));
            grid.Children.Add(adicionar, 0, 6);
            Grid.SetColumnSpan(adicionar, 2);

            var likes = new SvgCachedImage
            {
                StyleId = names[9],
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = likeMargin,
                WidthRequest = 30,
                HeightRequest = 30
            };
            // The like icon's source is named by likeSource (LikeOne or LikeSecond) rather than by
            // the index suffix used by every other binding here.
            likes.SetBinding(CachedImage.SourceProperty, new Binding(likeSource, BindingMode.TwoWay));
            var likeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // A tap runs the likeTapped handler and also the LikeCommandN bound through lstView,
            // again passing the row model.
            likeTap.Tapped += likeTapped;
            likeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            likeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.LikeCommand" + index, BindingMode.OneWay, source: lstView));
            likes.GestureRecognizers.Add(likeTap);
            // The like and share icons are both placed at grid row 7; their Start and End
            // alignments put them on the left and right of the same line.
            grid.Children.Add(likes, 0, 7);
            Grid.SetColumnSpan(likes, 2);

            var share = new SvgCachedImage
            {
                StyleId = names[10],
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 25, 0),
                WidthRequest = 25,
                HeightRequest = 25
            };
            // The share icon has no Tapped handler; a tap only runs ShareCommandN from lstView's
            // BindingContext, with the row model as parameter.
            share.SetBinding(CachedImage.SourceProperty, new Binding("ShareGray" + index, BindingMode.TwoWay));
            var shareTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            shareTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            shareTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShareCommand" + index, BindingMode.OneWay, source: lstView));
            share.GestureRecognizers.Add(shareTap);
            grid.Children.Add(share, 0, 7);
            Grid.SetColumnSpan(share, 2);

            frame.Content = grid;
            return frame;
        }

    }
}
