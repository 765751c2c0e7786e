/*
 * Builds the shopping page in code and binds its banner, cart item, search bars and product list
 * to view-model properties by name. On appearing, it runs the load command of a lazily created
 * ProductViewModel. Searches instead go through the BuyOnlineViewModel set as BindingContext.
 */
using System;
using Prilarex.Interfaces;
using Prilarex.Models.Delivery;
using Prilarex.ViewModels.Delivery;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace Prilarex.Views.Delivery
{
    public partial class BuyOnlineView : ContentPage
    {
        ProductViewModel _viewModel;

        Grid header1;
        Image imgBanner;
        Grid gridSearchAnd;
        SearchBar searchBarAnd;
        VoiceButton voiceButton;
        Grid gridSearchiOS;
        SearchBar searchBariOS;
        Button nameButtonStart;
        ListView lstView;
        Label semProduto;

        public BuyOnlineView()
        {
            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("SvgImageSourceConverter", new SvgImageSourceConverter());

            this.SetBinding(TitleProperty, "Title");

            var cartItem = new ToolbarItem
            {
                Name = "ListaCompras",
                Icon = "cartdeliveryempty.png",
                Text = "carrinho"
            };
            cartItem.SetBinding(MenuItem.CommandProperty, "GoToShopListCommand");
            ToolbarItems.Add(cartItem);

            var root = new StackLayout
            {
                BackgroundColor = Color.FromRgb(219, 219, 219)
            };

            // Banner
            header1 = new Grid
            {
                Padding = new Thickness(5, 5, 5, 0)
            };
            header1.SetBinding(IsVisibleProperty, "BannerVisibility", BindingMode.OneWay);
            header1.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            imgBanner = new Image
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill
            };
            Grid.SetColumn(imgBanner, 0);
            imgBanner.SetBinding(Image.SourceProperty, "Banner", BindingMode.OneWay);

            var bannerTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            bannerTap.SetBinding(TapGestureRecognizer.CommandProperty, "BannerCommand");
            bannerTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "BannerId");
            imgBanner.GestureRecognizers.Add(bannerTap);

            header1.Children.Add(imgBanner);
            root.Children.Add(header1);

            // Android search
            gridSearchAnd = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(5, 0, 5, 0)
            };
            gridSearchAnd.SetBinding(IsVisibleProperty, "SearchAndVisibility");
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

            // iOS search
            gridSearchiOS = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(5, 0, 5, 0)
            };
            gridSearchiOS.SetBinding(IsVisibleProperty, "SearchiOSVisibility");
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

            // Product list
            lstView = new ListView
            {
                BackgroundColor = Color.FromRgb(219, 219, 219),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            lstView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing", BindingMode.OneWay);
            lstView.SetBinding(ListView.ItemsSourceProperty, "ProdutosSearchEnc");
            lstView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            lstView.ItemTemplate = new DataTemplate(LoadDataTemplate);

            var listHeader = new StackLayout();
            semProduto = new Label
            {
                TextColor = Color.Black,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center
            };
            semProduto.SetBinding(Label.TextProperty, "SemProduto");
            semProduto.SetBinding(IsVisibleProperty, "Visivel");
            listHeader.Children.Add(semProduto);
            lstView.Header = listHeader;

            root.Children.Add(lstView);

            Content = root;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model is created once and reused, so each later appearance reloads through
            // the same instance.
            if(_viewModel == null)  
                _viewModel = new ProductViewModel();
            
            _viewModel.OnLoadCommand.Execute(null);
        }

        void OnStartMic(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An emptied bar loads the category's products again; a typed word loads on search.
        /// </summary>
        public void Handle_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
                Handle_SearchButtonPressed(sender, e);
        }

        public async void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
            var viewModel = (BuyOnlineViewModel)BindingContext;
            // The bar that raised the event supplies the term, and null text becomes an empty
            // string.
            await viewModel.LoadProducts(GlobalClasses.GlobalVariablesClass.idEncarte, viewModel.codigo_Erp, ((SearchBar)sender).Text ?? string.Empty);
        }
    }
}
