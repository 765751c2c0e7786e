/*
 * Builds a product-delivery page in code, with a tappable banner, a search grid for each platform
 * and a pull-to-refresh product list, all bound to the binding context's properties and commands.
 * The constructor builds the layout first and then shows the search grid for the runtime platform.
 * Search presses and text edits both pass through KeyPress filtering.
 */
using System;
using Prilarex.Extensions;
using Prilarex.Interfaces;
using Prilarex.Models;
using Prilarex.ViewModels;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class ProductsDeliveryView : ContentPage
    {
        private Grid header1;
        private Image imgBanner;
        private Grid gridSearchAnd;
        private SearchBar searchBarAnd;
        private VoiceButton voiceButton;
        private Grid gridSearchiOS;
        private SearchBar searchBariOS;
        private Button nameButtonStart;
        private ListView lstView;
        private Label semProduto;

        public ProductsDeliveryView()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the grids are null until it has built
            // them. On platforms other than iOS and Android, neither grid's visibility is set
            // here.
            if (Device.RuntimePlatform == Device.iOS)
            {
                gridSearchiOS.IsVisible = true;
                gridSearchAnd.IsVisible = false;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                gridSearchiOS.IsVisible = false;
                gridSearchAnd.IsVisible = true;
            }
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.Add("SvgImageSourceConverter", new SvgImageSourceConverter());
            Resources = resources;
            Title = "Compre on-line";

            var cartItem = new ToolbarItem
            {
                Icon = "cartdeliveryempty",
                Text = "Carrinho",
                Order = ToolbarItemOrder.Primary
            };
            cartItem.SetBinding(MenuItem.CommandProperty, new Binding("GoToDeliveryCartCommand"));
            ToolbarItems.Add(cartItem);

            var root = new StackLayout
            {
                BackgroundColor = Color.FromRgb(219, 219, 219)
            };

            header1 = new Grid
            {
                Padding = new Thickness(5, 5, 5, 0)
            };
            header1.SetBinding(VisualElement.IsVisibleProperty, new Binding("BannerVisibility", BindingMode.TwoWay));
            header1.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            imgBanner = new Image
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill
            };
            Grid.SetColumn(imgBanner, 0);
            imgBanner.SetBinding(Image.SourceProperty, new Binding("Banner", BindingMode.TwoWay));
            var bannerTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            bannerTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BannerCommand"));
            bannerTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BannerId"));
            imgBanner.GestureRecognizers.Add(bannerTap);
            header1.Children.Add(imgBanner);
            root.Children.Add(header1);

            gridSearchAnd = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(5, 0, 5, 0)
            };
            gridSearchAnd.SetBinding(VisualElement.IsVisibleProperty, new Binding("SearchAndVisibility"));
            gridSearchAnd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });

            searchBarAnd = new SearchBar
            {
                IsEnabled = true,
                BackgroundColor = Color.Transparent,
                PlaceholderColor = Color.LightGray,
                WidthRequest = 1,
                Placeholder = "Buscar produtos"
            };
            searchBarAnd.SearchButtonPressed += Handle_SearchButtonPressed;
            searchBarAnd.TextChanged += Handle_TextChanged;
            gridSearchAnd.Children.Add(searchBarAnd);

            voiceButton = new VoiceButton
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 25,
                WidthRequest = 25,
                Margin = new Thickness(0, 0, 20, 0),
                IsVisible = false,
                IsEnabled = false
            };
            Grid.SetRow(voiceButton, 0);
            gridSearchAnd.Children.Add(voiceButton);
            root.Children.Add(gridSearchAnd);

            gridSearchiOS = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(5, 0, 5, 0)
            };
            gridSearchiOS.SetBinding(VisualElement.IsVisibleProperty, new Binding("SearchiOSVisibility"));
            gridSearchiOS.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            gridSearchiOS.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            gridSearchiOS.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

            searchBariOS = new SearchBar
            {
                HeightRequest = 50,
                BackgroundColor = Color.Transparent,
                IsEnabled = true,
                PlaceholderColor = Color.Gray,
                WidthRequest = 1,
                Placeholder = "Buscar produtos"
            };
            Grid.SetRow(searchBariOS, 0);
            Grid.SetColumn(searchBariOS, 0);
            searchBariOS.SearchButtonPressed += Handle_SearchButtonPressed;
            searchBariOS.TextChanged += Handle_TextChanged;
            gridSearchiOS.Children.Add(searchBariOS);

            nameButtonStart = new Button
            {
                HorizontalOptions = LayoutOptions.Start,
                Image = "microfone.png",
                HeightRequest = 48,
                WidthRequest = 48,
                IsVisible = false,
                IsEnabled = false
            };
            Grid.SetRow(nameButtonStart, 0);
            Grid.SetColumn(nameButtonStart, 1);
            nameButtonStart.Clicked += OnStartMic;
            gridSearchiOS.Children.Add(nameButtonStart);
            root.Children.Add(gridSearchiOS);

            lstView = new ListView
            {
                BackgroundColor = Color.FromRgb(219, 219, 219),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            lstView.SetBinding(ListView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.TwoWay));
            lstView.SetBinding(ListView.ItemsSourceProperty, new Binding("ProductsDelivery"));
            lstView.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));

            var headerLayout = new StackLayout();
            semProduto = new Label
            {
                TextColor = Color.Black,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center
            };
            semProduto.SetBinding(Label.TextProperty, new Binding("SemProduto"));
            semProduto.SetBinding(VisualElement.IsVisibleProperty, new Binding("Visivel"));
            headerLayout.Children.Add(semProduto);
            lstView.Header = headerLayout;

            lstView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            root.Children.Add(lstView);

            Content = root;
        }

        private void Handle_SearchButtonPressed(object sender, System.EventArgs e)
        {
            // The cast assumes the sender is a SearchBar, which holds because InitializeComponent
            // attaches this handler only to the two search bars.
            var keyPress = new KeyPress((SearchBar)sender, searchBarAnd,searchBariOS, voiceButton);
            keyPress.FilterRequisitons();
        }

        private void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            var keyPress = new KeyPress((SearchBar)sender, searchBarAnd, searchBariOS, voiceButton);
            keyPress.FilterRequisitons();
        }

        void OnStartMic(object sender, System.EventArgs e)
        {
            var keyPress = new KeyPress(voiceButton, searchBarAnd);
            keyPress.StartSpeech();
        }
    }
}
