using Prilarex.CustomControls;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Prilarex.Views
{
    public partial class RadarOfferAndroidView : ContentPage
    {
        private ListView listRank;
        private Grid header1;
        private ImageCustomRender imgBanner;
        private StackLayout header;
        private Label lblTitulo;
        private Image imgCirculo;
        private Label lblCountProd;
        private Button btnSeta;
        private Label lblCount;
        private Label lblCountFrase;
        private Label txtSemOferta;
        private Button btnIrEncarte;
        private ContentView overlayLoader;
        private CircularBarProgress2 progressControl2;
        private CreateImageG gImage;
        private CircularBarProgress progressControl;
        private Carregando labelLocalizando;
        private ContentView SemOferta;
        private Label labelTeste;
        private Label labelTestes;
        private ButtonTransparent btnTentarNovamente;

        /// <summary>
        /// The list's row template: each row's cell comes from the page's LoadDataTemplate.
        /// </summary>
        private sealed class RowTemplateLoader
        {
            public RadarOfferAndroidView root;
            public object[] parentValues;

            /// <summary>
            /// The page's LoadDataTemplate returns a DataTemplate. CreateContent builds one fresh
            /// cell from it for each call.
            /// </summary>
            public object LoadDataTemplate() => ((DataTemplate)root.LoadDataTemplate()).CreateContent();
        }

        /// <summary>
        /// Three full-page layers are added in order: the list, the loader and the no-location
        /// screen. Later children draw on top, so the loader starts out covering the list.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Radar de Ofertas";

            var absoluteLayout = new AbsoluteLayout();

            var pageStack = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(pageStack, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);

            // Banner
            imgBanner = new ImageCustomRender
            {
                HeightRequest = 150,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(imgBanner, 0);
            imgBanner.SetValue(Image.AspectProperty, Aspect.Fill);
            var bannerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            bannerTap.Tapped += BannerTapped;
            imgBanner.GestureRecognizers.Add(bannerTap);

            header1 = new Grid();
            header1.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            header1.Children.Add(imgBanner);

            // Title row
            lblTitulo = new Label
            {
                FontSize = 18,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetColumn(lblTitulo, 0);
            Grid.SetColumnSpan(lblTitulo, 2);
            var titleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            titleTap.Tapped += IrListaLabel;
            lblTitulo.GestureRecognizers.Add(titleTap);

            var spacerLabel = new Label();
            Grid.SetColumn(spacerLabel, 1);

            imgCirculo = new Image
            {
                Source = "circuloazul.png",
                HeightRequest = 40,
                WidthRequest = 40,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(imgCirculo, 2);
            var circleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            circleTap.Tapped += OnTapGestureRecognizerTapped;
            imgCirculo.GestureRecognizers.Add(circleTap);

            lblCountProd = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = 20
            };
            Grid.SetColumn(lblCountProd, 2);
            var countTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            countTap.Tapped += IrListaLabel2;
            lblCountProd.GestureRecognizers.Add(countTap);

            btnSeta = new Button
            {
                Image = "setadireita2.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 40,
                WidthRequest = 40,
                BackgroundColor = Color.Transparent,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetColumn(btnSeta, 3);
            btnSeta.Clicked += IrPrecos;

            var titleGrid = new Grid
            {
                HeightRequest = 45,
                Padding = new Thickness(10, 5, 10, 5)
            };
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            titleGrid.Children.Add(lblTitulo);
            titleGrid.Children.Add(spacerLabel);
            titleGrid.Children.Add(imgCirculo);
            titleGrid.Children.Add(lblCountProd);
            titleGrid.Children.Add(btnSeta);

            // Count row
            lblCount = new Label
            {
                FontSize = 18,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromRgb(80, 202, 120)
            };
            lblCountFrase = new Label
            {
                FontSize = 18,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            var countLayout = new StackLayout
            {
                Padding = new Thickness(20, 5, 10, 5),
                Orientation = StackOrientation.Horizontal
            };
            countLayout.Children.Add(lblCount);
            countLayout.Children.Add(lblCountFrase);

            header = new StackLayout { IsVisible = false };
            header.Children.Add(titleGrid);
            header.Children.Add(countLayout);

            var listHeader = new StackLayout();
            listHeader.Children.Add(header1);
            listHeader.Children.Add(header);

            // Footer
            txtSemOferta = new Label
            {
                IsVisible = false,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                FontSize = 15
            };
            btnIrEncarte = new Button
            {
                BackgroundColor = Color.FromRgb(80, 202, 120),
                TextColor = Color.White,
                IsVisible = false,
                WidthRequest = 200,
                Text = "Ver Encartes e Ofertas",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            btnIrEncarte.Clicked += IrEncartePage;
            var listFooter = new StackLayout
            {
                Padding = new Thickness(10),
                Spacing = 25
            };
            listFooter.Children.Add(txtSemOferta);
            listFooter.Children.Add(btnIrEncarte);

            // List
            listRank = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.White,
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true
            };
            listRank.ItemSelected += OnSelection;
            listRank.SetBinding(ListView.ItemsSourceProperty, new Binding("."));
            listRank.Header = listHeader;

            var itemTemplate = new DataTemplate();
            ((IDataTemplate)itemTemplate).LoadTemplate = new RowTemplateLoader
            {
                parentValues = new object[] { itemTemplate, listRank, pageStack, absoluteLayout, this },
                root = this
            }.LoadDataTemplate;
            listRank.ItemTemplate = itemTemplate;
            listRank.Footer = listFooter;

            pageStack.Children.Add(listRank);
            pageStack.Children.Add(new StackLayout());
            absoluteLayout.Children.Add(pageStack);

            // Loading overlay
            progressControl2 = new CircularBarProgress2
            {
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50
            };
            gImage = new CreateImageG
            {
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            progressControl = new CircularBarProgress
            {
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 120
            };
            progressControl.SetValue(CircularBarProgress.ProgressProperty, 0d);
            labelLocalizando = new Carregando
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            };
            var loadingTextLayout = new StackLayout { Padding = new Thickness(0, 205, 0, 0) };
            loadingTextLayout.Children.Add(labelLocalizando);

            var loaderGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            loaderGrid.Children.Add(progressControl2);
            loaderGrid.Children.Add(gImage);
            loaderGrid.Children.Add(progressControl);
            loaderGrid.Children.Add(loadingTextLayout);

            overlayLoader = new ContentView
            {
                IsVisible = true,
                BackgroundColor = Color.White,
                Padding = new Thickness(10, 0),
                Content = loaderGrid
            };
            AbsoluteLayout.SetLayoutBounds(overlayLoader, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(overlayLoader, AbsoluteLayoutFlags.All);
            absoluteLayout.Children.Add(overlayLoader);

            // No location screen
            var locationErrorImage = new CachedImage
            {
                Source = ImageSource.FromFile("location_error.png"),
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 200,
                WidthRequest = 200
            };
            labelTeste = new Label
            {
                Text = "Seu dispositivo não retornou sua localização",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            };
            labelTestes = new Label
            {
                Text = "Ative sempre seu Bluetooth e sua localização",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            };
            var manualButton = new Button
            {
                BorderRadius = 6,
                BackgroundColor = Color.White,
                BorderWidth = 1,
                HorizontalOptions = LayoutOptions.Center,
                BorderColor = Color.Gray,
                HeightRequest = 50,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12,
                WidthRequest = 220,
                Text = "Conectar Manualmente   >"
            };
            manualButton.Clicked += IrOfertasManuais;

            var separatorLayout = new StackLayout { Spacing = 10 };
            separatorLayout.Children.Add(new Label
            {
                Text = "|",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            });
            separatorLayout.Children.Add(new Label
            {
                Text = "ou",
                FontSize = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            });
            separatorLayout.Children.Add(new Label
            {
                Text = "|",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            });

            btnTentarNovamente = new ButtonTransparent
            {
                BackgroundColor = Color.Transparent,
                Text = "Tentar Novamente",
                HeightRequest = 65,
                WidthRequest = 200,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            btnTentarNovamente.Clicked += RefreshPage;

            var noLocationLayout = new StackLayout { Spacing = 10 };
            noLocationLayout.Children.Add(locationErrorImage);
            noLocationLayout.Children.Add(labelTeste);
            noLocationLayout.Children.Add(labelTestes);
            noLocationLayout.Children.Add(manualButton);
            noLocationLayout.Children.Add(separatorLayout);
            noLocationLayout.Children.Add(btnTentarNovamente);

            SemOferta = new ContentView
            {
                IsVisible = false,
                BackgroundColor = Color.White,
                Padding = new Thickness(10, 0),
                Content = new ScrollView { Content = noLocationLayout }
            };
            AbsoluteLayout.SetLayoutBounds(SemOferta, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(SemOferta, AbsoluteLayoutFlags.All);
            absoluteLayout.Children.Add(SemOferta);

            Content = absoluteLayout;
        }
    }
}
