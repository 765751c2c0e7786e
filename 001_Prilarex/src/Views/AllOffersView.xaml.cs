/*
 * Shows the offers page: the constructor runs InitializeComponent so the named controls exist,
 * then swaps in a row template and a refresh command built in code, and on Android turns on the
 * voice button. Each row is a ViewCell of two offer frames, one bound to item properties ending in
 * "1" and one to those ending in "2", so one item carries two offers. Frame buttons and taps run a
 * handler that calls Utils and also a command taken from the list's BindingContext, with the row
 * item as parameter. Typing sets the view model's Filter, and pressing search navigates with the
 * typed text.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.CustomControls;
using Prilarex.Extensions;
using Prilarex.Helpers;
using Prilarex.ViewModels;
using System.Threading.Tasks;

namespace Prilarex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllOffersView : ContentPage
    {
        /// <summary>
        /// Created once in the constructor from voiceButton and searchBarAnd; every microphone
        /// click starts speech through it.
        /// </summary>
        private readonly KeyPress _keyPress;

        public AllOffersView()
        {
            // Must run first: it assigns voiceButton, searchBarAnd and lstView, which the lines
            // below read.
            InitializeComponent();
            _keyPress = new KeyPress(voiceButton, searchBarAnd);
            // Replaces the template that InitializeComponent set, so the rows come from
            // CreateOfferCell.
            lstView.ItemTemplate = new DataTemplate(CreateOfferCell);
            // This command reloads nothing itself; refresh only hides the spinner after a delay.
            lstView.RefreshCommand = new Command(refresh);
            // InitializeComponent leaves voiceButton hidden and disabled; only Android shows and
            // wires it, and elsewhere it stays off.
            if (Device.RuntimePlatform == Device.Android)
            {
                voiceButton.ImageSource = "microfone.png";
                voiceButton.IsVisible = true;
                voiceButton.IsEnabled = true;
                voiceButton.Clicked += OnStartMic;
            }
        }

        /// <summary>
        /// It is async void so it fits Command's Action. The 2000 ms pause keeps the
        /// pull-to-refresh spinner up, then IsRefreshing goes false, which the two-way binding also
        /// writes back to the view model's IsRefreshing.
        /// </summary>
        private async void refresh()
        {
            await Task.Delay(2000);
            lstView.IsRefreshing = false;
        }

        /// <summary>
        /// The DataTemplate calls this once per cell it creates. The fresh NameScope keeps names
        /// like "por1" local to this cell, so rows don't clash with one another or with the page's
        /// names.
        /// </summary>
        private object CreateOfferCell()
        {
            INameScope nameScope = new NameScope();

            var columns = new Grid();
            // Two equal star columns give each frame half of the row width.
            columns.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columns.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Column 0 binds suffix "1". Its name label stays unregistered (null) and its old
            // price registers as "de".
            columns.Children.Add(CreateOfferFrame(nameScope, 0, "1", null, "de", "LikeOne",
                BtnDiminuir1_Clicked, BtnAumentar1_Clicked, Like1));
            // Column 1 binds suffix "2" and registers its name label as "name1" and its old price
            // as "de1".
            columns.Children.Add(CreateOfferFrame(nameScope, 1, "2", "name1", "de1", "LikeSecond",
                BtnDiminuir2_Clicked, BtnAumentar2_Clicked, Like2));

            var cell = new ViewCell { View = columns };
            // Attaches the scope filled by CreateOfferFrame to the cell, the root of this row's
            // controls.
            NameScope.SetNameScope(cell, nameScope);
            return cell;
        }

        /// <summary>
        /// Builds one offer card. The index is appended to item property and control names: index
        /// "2" binds Foto2, Nome2 and Por_preco2 and registers por2 and limite2. Command paths read
        /// the list's BindingContext, and all other bindings read the row item.
        /// </summary>
        private View CreateOfferFrame(INameScope nameScope, int column, string index, string nameLabelName,
            string oldPriceName, string likeImagePath, EventHandler decreaseClicked, EventHandler increaseClicked,
            EventHandler likeTapped)
        {
            // Registers the name into the cell's scope and sets StyleId only when none is set, as
            // the page-level setup does.
            void Register(string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }

            var content = new Grid();
            Grid.SetColumn(content, column);
            // Content rows are auto-height, so each row is as tall as what sits in it.
            for (var row = 0; row < 7; row++)
                content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            content.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            content.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

            var photo = new CachedImage
            {
                LoadingPlaceholder = ImageSource.FromFile("logocinzaEncarte.png"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                WidthRequest = 65,
                HeightRequest = 85
            };
            // The path is relative to the row item, so each cell shows its own photo.
            photo.SetBinding(CachedImage.SourceProperty, "Foto" + index);
            AddToRow(content, photo, 0);

            var highlight = new CachedImage
            {
                Margin = new Thickness(2),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                WidthRequest = 45,
                HeightRequest = 45
            };
            highlight.SetBinding(CachedImage.SourceProperty, "Destaque_foto" + index);
            highlight.SetBinding(VisualElement.IsVisibleProperty, "VisivelDestaqueFoto" + index);
            // It sits in the same row 0 as the photo, so the highlight badge overlays the photo's
            // top end, and it shows only while VisivelDestaqueFoto is true.
            AddToRow(content, highlight, 0);

            var name = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Start
            };
            name.SetBinding(Label.TextProperty, "Nome" + index);
            // Only column 1 passes a name, so only that name label can be found by name.
            if (nameLabelName != null)
                Register(nameLabelName, name);
            AddToRow(content, name, 1);

            var oldPrice = new LineTrought
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Silver
            };
            oldPrice.SetBinding(VisualElement.IsVisibleProperty, "VisibilidadeDePreco" + index);
            // StringFormat prefixes the value, so a De_preco1 of "9,99" shows as "De: 9,99".
            oldPrice.SetBinding(Label.TextProperty, "De_preco" + index, stringFormat: "De: {0}");
            // The name is passed in rather than built from index: column 0 registers "de" and
            // column 1 registers "de1".
            Register(oldPriceName, oldPrice);
            AddToRow(content, oldPrice, 2);

            // The colour comes from the GreenColor resource and the size from the platform, and
            // "Por: {0}" formats the value like the old price.
            var price = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = GetResourceColor("GreenColor"),
                FontSize = PriceFontSize()
            };
            price.SetBinding(Label.TextProperty, "Por_preco" + index, stringFormat: "Por: {0}");
            Register("por" + index, price);
            AddToRow(content, price, 3);

            // The red, smaller text shows Observacao for this offer.
            var limit = new Label
            {
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = GetResourceColor("RedColor")
            };
            limit.SetBinding(Label.TextProperty, "Observacao" + index);
            Register("limite" + index, limit);
            AddToRow(content, limit, 4);

            var divider = new BoxView
            {
                BackgroundColor = Color.LightGray,
                Opacity = 0.3,
                HeightRequest = 1
            };
            AddToRow(content, divider, 5);

            var quantityLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // Quantity controls show only while Carrinho is true. They share row 6 with the add
            // button, whose visibility has its own binding.
            quantityLayout.SetBinding(VisualElement.IsVisibleProperty, "Carrinho" + index);
            Register("LayoutMenosMais" + index, quantityLayout);

            // Both the Clicked handler and the bound command run on each press.
            var decreaseButton = CreateCounterButton("－", "BindingContext.DiminuiCommand" + index, decreaseClicked);
            Register("BtnDiminuir" + index, decreaseButton);
            quantityLayout.Children.Add(decreaseButton);

            var quantity = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(15, 0, 15, 0)
            };
            quantity.SetBinding(Label.TextProperty, "Quantidade_Carrinho" + index, BindingMode.TwoWay);
            Register("Qnt" + index, quantity);
            quantityLayout.Children.Add(quantity);

            var increaseButton = CreateCounterButton("＋", "BindingContext.AumentarCommand" + index, increaseClicked);
            Register("BtnAumentar" + index, increaseButton);
            quantityLayout.Children.Add(increaseButton);

            AddToRow(content, quantityLayout, 6);

            var addButton = new Button
            {
                Text = "Adicionar na lista",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = GetResourceColor("GreenColor")
            };
            addButton.SetBinding(VisualElement.IsVisibleProperty, "VisivelBtnCarrinho" + index);
            // The "." path passes the whole row item to the command.
            addButton.SetBinding(Button.CommandParameterProperty, ".");
            // Source lstView makes the path read the list's BindingContext, inherited from the
            // page, instead of the row item. The index picks AddShopListCommand1 or
            // AddShopListCommand2.
            addButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddShopListCommand" + index, BindingMode.OneWay, source: lstView));
            AddToRow(content, addButton, 6);

            var like = new SvgCachedImage
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(25, 0, 0, 0),
                WidthRequest = 30,
                HeightRequest = 30
            };
            // The source path is the likeImagePath argument, LikeOne or LikeSecond, not a name
            // built from index.
            like.SetBinding(CachedImage.SourceProperty, likeImagePath, BindingMode.TwoWay);
            // A tap runs Like1 or Like2 and also LikeCommand. The handler casts the sender to
            // SvgCachedImage, which holds because the tap sits on this image.
            like.GestureRecognizers.Add(CreateTap("BindingContext.LikeCommand" + index, likeTapped));
            Register("btnLikes" + index, like);
            // Like and share share this row, one aligned to start and one to end.
            AddToRow(content, like, 7);

            var share = new SvgCachedImage
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 25, 0),
                WidthRequest = 25,
                HeightRequest = 25
            };
            share.SetBinding(CachedImage.SourceProperty, "ShareGray" + index, BindingMode.TwoWay);
            // There is no handler here: adding a null delegate to Tapped does nothing, so only
            // ShareCommand runs.
            share.GestureRecognizers.Add(CreateTap("BindingContext.ShareCommand" + index, null));
            Register("btnShare" + index, share);
            AddToRow(content, share, 7);

            var frame = new FrameCustom
            {
                Margin = new Thickness(4, 2, 4, 2),
                HasShadow = false,
                BorderColor = Color.White,
                Content = content
            };
            // The whole card hides when Coluna1Visivel or Coluna2Visivel, matching its index, is
            // false.
            frame.SetBinding(VisualElement.IsVisibleProperty, "Coluna" + index + "Visivel");
            // This column sets where the card sits in the cell's two-column grid.
            Grid.SetColumn(frame, column);
            Register("frameColuna" + index, frame);

            return frame;
        }

        /// <summary>
        /// Shared by the minus and plus buttons: green and 30 by 30, running both the clicked
        /// handler and a command from the list's BindingContext whose parameter is the row item.
        /// </summary>
        private Button CreateCounterButton(string text, string commandPath, EventHandler clicked)
        {
            var button = new Button
            {
                HeightRequest = 30,
                WidthRequest = 30,
                Text = text,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)),
                BackgroundColor = GetResourceColor("GreenColor")
            };
            button.Clicked += clicked;
            button.SetBinding(Button.CommandParameterProperty, ".");
            button.SetBinding(Button.CommandProperty, new Binding(commandPath, BindingMode.OneWay, source: lstView));
            return button;
        }

        /// <summary>
        /// Uses the same pattern as the counter buttons for image taps, and tapped may be null.
        /// </summary>
        private TapGestureRecognizer CreateTap(string commandPath, EventHandler tapped)
        {
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Tapped += tapped;
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, BindingMode.OneWay, source: lstView));
            return tap;
        }

        /// <summary>
        /// Every child starts at column 0 and spans both content columns, so it fills the card's
        /// width.
        /// </summary>
        private static void AddToRow(Grid grid, View view, int row)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, 0);
            Grid.SetColumnSpan(view, 2);
            grid.Children.Add(view);
        }

        /// <summary>
        /// The price font is 16 on iOS, 18 on Android and 0 on any other platform.
        /// </summary>
        private static double PriceFontSize()
        {
            if (Device.RuntimePlatform == Device.iOS)
                return 16;
            if (Device.RuntimePlatform == Device.Android)
                return 18;
            return 0;
        }

        /// <summary>
        /// Looks in the page's resources first, then in the application's. The application lookup
        /// has no fallback, so the key must be there and hold a Color.
        /// </summary>
        private Color GetResourceColor(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// Shared by both search bars. The sender's text, or an empty string when it is null, is
        /// the navigation parameter for SearchAllOffersViewModel.
        /// </summary>
        private async void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
            await AppContainer.Resolve<INavigationService>().NavigateToAsync<SearchAllOffersViewModel>(((SearchBar)sender).Text ?? string.Empty);
        }

        /// <summary>
        /// Runs on each change in either search bar, and needs BindingContext to be an
        /// AllOffersViewModel or the cast fails.
        /// </summary>
        private void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((AllOffersViewModel)BindingContext).Filter = e.NewTextValue;
        }

        /// <summary>
        /// What the microphone hears is searched as a typed search is.
        /// </summary>
        private void OnStartMic(object sender, EventArgs e) => _keyPress.StartSpeech();

        /// <summary>
        /// Minus button in column 0: Utils.ChangeQuantity gets the button and a step of -1.
        /// </summary>
        private void BtnDiminuir1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        /// <summary>
        /// Plus button in column 0, with a step of +1.
        /// </summary>
        private void BtnAumentar1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        /// <summary>
        /// Same step of -1 for the column 1 minus button.
        /// </summary>
        private void BtnDiminuir2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        /// <summary>
        /// Same step of +1 for the column 1 plus button.
        /// </summary>
        private void BtnAumentar2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        /// <summary>
        /// Like tap for column 0, where the sender is the tapped like image.
        /// </summary>
        private void Like1(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);

        /// <summary>
        /// Like tap for column 1, handled the same way as column 0.
        /// </summary>
        private void Like2(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);
    }
}
