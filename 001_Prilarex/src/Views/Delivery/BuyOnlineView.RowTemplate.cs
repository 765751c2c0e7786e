/*
 * Builds, in code, the list cell for one row of the online shop list: a two-column grid holding up
 * to two product cards, each bound to properties of the row item whose names end in 1 or 2. Text,
 * images and visibility flags bind to the cell's own binding context. Every command binds to
 * lstView's binding context, with the whole row item passed as the command parameter. AddToCard
 * places each piece of a card in a row of that card's inner grid, and CreateShareButton builds the
 * share icon for a given column suffix. Before the cell is returned, RegisterTemplateName adds
 * selected controls to a name scope created for that cell alone.
 */
using Prilarex.CustomControls;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Prilarex.Views.Delivery
{
    public partial class BuyOnlineView : ContentPage
    {
        /// <summary>
        /// Builds one complete cell tree on every call, creating new controls, bindings and a new
        /// name scope each time, and returns the ViewCell as object. No state is shared between
        /// cells except the page's event handlers and lstView, which every command binding uses as
        /// its source.
        /// </summary>
        private object LoadDataTemplate()
        {
            // The cell is the root that the name scope attaches to, so it must exist before the
            // scope is set on it.
            var viewCell = new ViewCell();
            // A new scope per cell lets every cell register the same names, such as "Qnt1",
            // without clashing.
            var nameScope = new NameScope();
            // Attaching the scope to the cell lets FindByName, called on any element inside this
            // cell, resolve the names registered at the end of the method.
            NameScope.SetNameScope(viewCell, nameScope);

            // Two equal star columns. The first product card goes in column 0 and the second in
            // column 1.
            var outer1View = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(){Width=new GridLength(1,GridUnitType.Star)},
                    new ColumnDefinition(){Width=new GridLength(1,GridUnitType.Star)}
                }
            };

            // First column
            var frameColuna1 = new FrameCustom()
            {
                Margin = new Thickness(2, 2, 2, 2),
                HasShadow = false,
                OutlineColor = Color.White
            };
            // The row item decides through Coluna1Visivel whether the first card shows. When it is
            // false, all of the card's controls are hidden with the frame.
            frameColuna1.SetBinding(VisualElement.IsVisibleProperty, "Coluna1Visivel");
            Grid.SetColumn(frameColuna1, 0);

            // Row 1 is the only star row, so the product name takes whatever height the auto rows
            // leave. Every child goes through AddToCard, which spans both columns, so the 40-unit
            // column never holds content of its own.
            var frameInnerContent1 = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Star)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(){Width=new GridLength(1,GridUnitType.Star)},
                    new ColumnDefinition(){Width=new GridLength(40,GridUnitType.Absolute)}
                }
            };

            // The loading placeholder shows until the Foto1 source has loaded.
            var foto1 = new CachedImage()
            {
                LoadingPlaceholder = "logocinzaEncarte.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                WidthRequest = 45,
                HeightRequest = 65
            };
            foto1.SetBinding(CachedImage.SourceProperty, "Foto1");
            var fotoGestureRecognizer1 = new TapGestureRecognizer();
            // "." passes the whole row item as the parameter, so the command receives the item for
            // both products and must use its 1-suffixed properties itself.
            fotoGestureRecognizer1.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            // The source is lstView, so the path is resolved against the list's binding context,
            // not the row item. If ImageFullCommand1 is missing there, the binding leaves Command
            // unset and tapping the photo does nothing.
            fotoGestureRecognizer1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ImageFullCommand1", BindingMode.OneWay, source: lstView));
            foto1.GestureRecognizers.Add(fotoGestureRecognizer1);
            // Row 0 holds the photo, and the highlight badge is added to the same cell below.
            AddToCard(frameInnerContent1, foto1, 0);

            // Start vertically and End horizontally pin the 25×25 badge to the top-right of row 0.
            // Because it is added after the photo, it draws on top of it.
            var destaqueFoto1 = new CachedImage()
            {
                Margin = new Thickness(2, 2, 2, 2),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25
            };
            destaqueFoto1.SetBinding(CachedImage.SourceProperty, "Destaque_foto1");
            // The badge shows only while the item's VisivelDestaqueFoto1 is true.
            destaqueFoto1.SetBinding(VisualElement.IsVisibleProperty, "VisivelDestaqueFoto1");
            AddToCard(frameInnerContent1, destaqueFoto1, 0);

            var nome1 = new Label()
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Start
            };
            nome1.SetBinding(Label.TextProperty, "Nome1");
            AddToCard(frameInnerContent1, nome1, 1);

            // Same font size and weight as the other price lines, but silver, so it reads as the
            // older price above the green current price.
            var de = new LineTrought()
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Silver
            };
            de.SetBinding(VisualElement.IsVisibleProperty, "VisibilidadeDePreco1");
            // The format wraps the bound value as text. If De_preco1 is "9,99", the label reads
            // "De: 9,99".
            de.SetBinding(Label.TextProperty, new Binding("De_preco1", stringFormat: "De: {0}"));
            AddToCard(frameInnerContent1, de, 2);

            var por1 = new Label()
            {
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Green
            };
            // Same formatting as the old price. A Por_preco1 of "7,49" shows "Por: 7,49" in green.
            por1.SetBinding(Label.TextProperty, new Binding("Por_preco1", stringFormat: "Por: {0}"));
            AddToCard(frameInnerContent1, por1, 3);

            var limite1 = new Label()
            {
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            // The note text comes straight from Observacao1 without any format.
            limite1.SetBinding(Label.TextProperty, "Observacao1");
            AddToCard(frameInnerContent1, limite1, 4);

            // A one-unit-high light line at 30% opacity that separates the text block from the
            // buttons in row 5.
            var separator1 = new BoxView()
            {
                BackgroundColor = Color.LightGray,
                Opacity = 0.3,
                HeightRequest = 1
            };
            AddToCard(frameInnerContent1, separator1, 5);

            // ClassId carries the column name "Coluna1" on the button. The background comes from
            // the application resource "GreenColor", and that lookup throws if the key is missing.
            var WideButton1 = new Button()
            {
                ClassId = "Coluna1",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                FontSize = 11,
                Text = "Adicionar no carrinho",
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            // A click raises this Clicked handler and also executes the bound command, so both run
            // for one click.
            WideButton1.Clicked += WideButton1_Clicked;
            WideButton1.SetBinding(Button.CommandParameterProperty, ".");
            WideButton1.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddShopListCommand1", BindingMode.OneWay, source: lstView));
            // VisivelBtnCarrinho1 controls the add button, and Carrinho1 controls the quantity
            // stepper added to the same row 6 cell. Which of the two shows depends on the item's
            // flags.
            WideButton1.SetBinding(VisualElement.IsVisibleProperty, "VisivelBtnCarrinho1");
            AddToCard(frameInnerContent1, WideButton1, 6);

            // Holds minus, quantity and plus side by side, centred in row 6.
            var LayoutMenosMais1 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            LayoutMenosMais1.SetBinding(VisualElement.IsVisibleProperty, "Carrinho1");

            var BtnDiminuir1 = new Button()
            {
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "－",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)),
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            // As with the add button, the Clicked handler and DiminuiCommand1 both run on one
            // click and receive the same row item.
            BtnDiminuir1.Clicked += BtnDiminuir1_Clicked;
            BtnDiminuir1.SetBinding(Button.CommandParameterProperty, ".");
            BtnDiminuir1.SetBinding(Button.CommandProperty, new Binding("BindingContext.DiminuiCommand1", BindingMode.OneWay, source: lstView));
            LayoutMenosMais1.Children.Add(BtnDiminuir1);

            var Qnt1 = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(15, 0, 15, 0)
            };
            // Shows the item's Quantidade_Carrinho1 between the two buttons.
            Qnt1.SetBinding(Label.TextProperty, "Quantidade_Carrinho1", BindingMode.TwoWay);
            LayoutMenosMais1.Children.Add(Qnt1);

            var BtnAumentar1 = new Button()
            {
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "＋",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)),
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            // The Clicked handler and AumentarCommand1 both run for a single press of the plus
            // button.
            BtnAumentar1.Clicked += BtnAumentar1_Clicked;
            BtnAumentar1.SetBinding(Button.CommandParameterProperty, ".");
            BtnAumentar1.SetBinding(Button.CommandProperty, new Binding("BindingContext.AumentarCommand1", BindingMode.OneWay, source: lstView));
            LayoutMenosMais1.Children.Add(BtnAumentar1);
            // The stepper goes into row 6, the same cell as WideButton1.
            AddToCard(frameInnerContent1, LayoutMenosMais1, 6);

            // One tap raises the Like1 handler and executes LikeCommand1, both with the row item
            // as context.
            var likeGestureRecognizer1 = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            likeGestureRecognizer1.Tapped += Like1;
            likeGestureRecognizer1.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            likeGestureRecognizer1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.LikeCommand1", BindingMode.OneWay, source: lstView));

            // The heart's source is a fixed file, not a binding, unlike the share icon, whose
            // source binds to the item.
            var btnLikes1 = new SvgCachedImage()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                HeightRequest = 30,
                Source = "heartunliked.svg"
            };
            btnLikes1.GestureRecognizers.Add(likeGestureRecognizer1);
            // The heart is centred across both columns of row 7. The share icon added next to the
            // same row is End-aligned, so it sits at the right edge beside the heart.
            AddToCard(frameInnerContent1, btnLikes1, 7);

            // The suffix "1" makes the icon bind ShareGray1 and ShareCommand1.
            AddToCard(frameInnerContent1, CreateShareButton("1"), 7);

            // The card grid becomes the frame's content. The frame's column was already set to 0,
            // so adding it to the outer grid places it on the left.
            frameColuna1.Content = frameInnerContent1;
            outer1View.Children.Add(frameColuna1);

            // Second column
            var frameColuna2 = new FrameCustom()
            {
                Margin = new Thickness(2, 2, 2, 2),
                HasShadow = false,
                OutlineColor = Color.White
            };
            // Coluna2Visivel hides or shows the second card on its own, independently of the first
            // card.
            frameColuna2.SetBinding(VisualElement.IsVisibleProperty, "Coluna2Visivel");
            // Column 1 of the outer grid is where the second card goes.
            Grid.SetColumn(frameColuna2, 1);

            var frameInnerContent2 = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Star)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)},
                    new RowDefinition(){Height=new GridLength(1,GridUnitType.Auto)}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(){Width=new GridLength(1,GridUnitType.Star)},
                    new ColumnDefinition(){Width=new GridLength(40,GridUnitType.Absolute)}
                }
            };
            Grid.SetColumn(frameInnerContent2, 1);

            // The second photo asks for 65×85 instead of 45×65. Otherwise it has the same
            // placeholder, fill and aspect as the first.
            var foto2 = new CachedImage()
            {
                LoadingPlaceholder = "logocinzaEncarte.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                WidthRequest = 65,
                HeightRequest = 85
            };
            foto2.SetBinding(CachedImage.SourceProperty, "Foto2");
            var fotoGestureRecognizer2 = new TapGestureRecognizer();
            fotoGestureRecognizer2.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            // Same pattern as the first photo: the whole row item is the parameter, and
            // ImageFullCommand2 is looked up on lstView's binding context.
            fotoGestureRecognizer2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ImageFullCommand2", BindingMode.OneWay, source: lstView));
            foto2.GestureRecognizers.Add(fotoGestureRecognizer2);
            AddToCard(frameInnerContent2, foto2, 0);

            var destaqueFoto2 = new CachedImage()
            {
                Margin = new Thickness(2, 2, 2, 2),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25
            };
            destaqueFoto2.SetBinding(CachedImage.SourceProperty, "Destaque_foto2");
            destaqueFoto2.SetBinding(VisualElement.IsVisibleProperty, "VisivelDestaqueFoto2");
            // Added after foto2, so the badge overlays the second photo at the top-right.
            AddToCard(frameInnerContent2, destaqueFoto2, 0);

            var name1 = new Label()
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // Despite the variable name name1, this label shows the second product's Nome2.
            name1.SetBinding(Label.TextProperty, "Nome2");
            AddToCard(frameInnerContent2, name1, 1);

            var de1 = new LineTrought()
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Silver
            };
            de1.SetBinding(VisualElement.IsVisibleProperty, "VisibilidadeDePreco2");
            // Formats the second old price the same way: "De: " followed by De_preco2.
            de1.SetBinding(Label.TextProperty, new Binding("De_preco2", stringFormat: "De: {0}"));
            AddToCard(frameInnerContent2, de1, 2);

            var por2 = new Label()
            {
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Green
            };
            // The second current price, shown as "Por: " followed by Por_preco2.
            por2.SetBinding(Label.TextProperty, new Binding("Por_preco2", stringFormat: "Por: {0}"));
            AddToCard(frameInnerContent2, por2, 3);

            var limite2 = new Label()
            {
                FontSize = 11,
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            limite2.SetBinding(Label.TextProperty, "Observacao2");
            AddToCard(frameInnerContent2, limite2, 4);

            var separator2 = new BoxView()
            {
                BackgroundColor = Color.LightGray,
                Opacity = 0.3,
                HeightRequest = 1
            };
            // Row 5 of the second card, matching the separator in the first card.
            AddToCard(frameInnerContent2, separator2, 5);

            // ClassId "Coluna2" carries the column name, and the font size is 12, one point above
            // the first card's button.
            var WideButton2 = new Button()
            {
                ClassId = "Coluna2",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                FontSize = 12,
                Text = "Adicionar no carrinho",
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            // Here the command is bound before the parameter, the reverse of the first card. Both
            // bindings are set before the cell is shown, so either order gives the same result.
            WideButton2.Clicked += WideButton2_Clicked;
            WideButton2.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddShopListCommand2", BindingMode.OneWay, source: lstView));
            WideButton2.SetBinding(Button.CommandParameterProperty, ".");
            // VisivelBtnCarrinho2 and Carrinho2 share row 6 in the same way as the first card's
            // pair.
            WideButton2.SetBinding(VisualElement.IsVisibleProperty, "VisivelBtnCarrinho2");
            AddToCard(frameInnerContent2, WideButton2, 6);

            var LayoutMenosMais2 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // The second stepper shows while the item's Carrinho2 is true.
            LayoutMenosMais2.SetBinding(VisualElement.IsVisibleProperty, "Carrinho2");

            var BtnDiminuir2 = new Button()
            {
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "－",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)),
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            BtnDiminuir2.Clicked += BtnDiminuir2_Clicked;
            BtnDiminuir2.SetBinding(Button.CommandParameterProperty, ".");
            BtnDiminuir2.SetBinding(Button.CommandProperty, new Binding("BindingContext.DiminuiCommand2", BindingMode.OneWay, source: lstView));
            LayoutMenosMais2.Children.Add(BtnDiminuir2);

            var Qnt2 = new Label()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(15, 0, 15, 0)
            };
            // Shows the second product's Quantidade_Carrinho2.
            Qnt2.SetBinding(Label.TextProperty, "Quantidade_Carrinho2", BindingMode.TwoWay);
            LayoutMenosMais2.Children.Add(Qnt2);

            var BtnAumentar2 = new Button()
            {
                HeightRequest = 30,
                WidthRequest = 30,
                Text = "＋",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)),
                BackgroundColor = (Color)Application.Current.Resources["GreenColor"]
            };
            BtnAumentar2.Clicked += BtnAumentar2_Clicked;
            BtnAumentar2.SetBinding(Button.CommandParameterProperty, ".");
            BtnAumentar2.SetBinding(Button.CommandProperty, new Binding("BindingContext.AumentarCommand2", BindingMode.OneWay, source: lstView));
            LayoutMenosMais2.Children.Add(BtnAumentar2);
            // Row 6 of the second card, overlapping WideButton2 as in the first card.
            AddToCard(frameInnerContent2, LayoutMenosMais2, 6);

            var likeGestureRecognizer2 = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            // One tap raises the Like2 handler and executes LikeCommand2.
            likeGestureRecognizer2.Tapped += Like2;
            likeGestureRecognizer2.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            likeGestureRecognizer2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.LikeCommand2", BindingMode.OneWay, source: lstView));

            var btnLikes2 = new SvgCachedImage()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                HeightRequest = 30,
                Source = "heartunliked.svg"
            };
            btnLikes2.GestureRecognizers.Add(likeGestureRecognizer2);
            AddToCard(frameInnerContent2, btnLikes2, 7);

            // The suffix "2" makes the icon bind ShareGray2 and ShareCommand2.
            AddToCard(frameInnerContent2, CreateShareButton("2"), 7);

            frameColuna2.Content = frameInnerContent2;
            // frameColuna2 carries column 1, so adding it to the outer grid places it on the
            // right.
            outer1View.Children.Add(frameColuna2);

            // Only the elements listed here can be found by name in this cell. For example, nome1,
            // foto1 and frameColuna1 are not registered, so FindByName returns null for them. A
            // name repeated in this list would make the scope's RegisterName throw.
            RegisterTemplateName(nameScope, "de", de);
            RegisterTemplateName(nameScope, "por1", por1);
            RegisterTemplateName(nameScope, "limite1", limite1);
            RegisterTemplateName(nameScope, "WideButton1", WideButton1);
            RegisterTemplateName(nameScope, "LayoutMenosMais1", LayoutMenosMais1);
            RegisterTemplateName(nameScope, "BtnDiminuir1", BtnDiminuir1);
            RegisterTemplateName(nameScope, "Qnt1", Qnt1);
            RegisterTemplateName(nameScope, "BtnAumentar1", BtnAumentar1);
            RegisterTemplateName(nameScope, "btnLikes1", btnLikes1);
            RegisterTemplateName(nameScope, "frameColuna2", frameColuna2);
            RegisterTemplateName(nameScope, "name1", name1);
            RegisterTemplateName(nameScope, "de1", de1);
            RegisterTemplateName(nameScope, "por2", por2);
            RegisterTemplateName(nameScope, "limite2", limite2);
            RegisterTemplateName(nameScope, "WideButton2", WideButton2);
            RegisterTemplateName(nameScope, "LayoutMenosMais2", LayoutMenosMais2);
            RegisterTemplateName(nameScope, "BtnDiminuir2", BtnDiminuir2);
            RegisterTemplateName(nameScope, "Qnt2", Qnt2);
            RegisterTemplateName(nameScope, "BtnAumentar2", BtnAumentar2);
            RegisterTemplateName(nameScope, "btnLikes2", btnLikes2);

            // The outer two-column grid becomes the cell's only view.
            viewCell.View = outer1View;
            return viewCell;
        }

        /// <summary>
        /// Puts a view in the given row of a card's inner grid and spans it over both columns.
        /// Views placed in the same row share one cell, and those added later draw over earlier
        /// ones.
        /// </summary>
        private static void AddToCard(Grid card, View view, int row)
        {
            // The row is set before the view is added, so the grid lays it out in that row from
            // the start.
            Grid.SetRow(view, row);
            // The span of 2 covers the star column and the 40-unit column, so the view uses the
            // full width of the card.
            Grid.SetColumnSpan(view, 2);
            card.Children.Add(view);
        }

        /// <summary>
        /// A column's share icon: it shows ShareGray and runs ShareCommand of that column.
        /// </summary>
        private SvgCachedImage CreateShareButton(string column)
        {
            // Each call makes its own recognizer, so the two share icons in a cell never share
            // one.
            var shareGestureRecognizer = new TapGestureRecognizer();
            shareGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            // The column string is appended to the path, so "1" gives
            // BindingContext.ShareCommand1. The command is resolved on lstView's binding context,
            // and the row item is the parameter.
            shareGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShareCommand" + column, BindingMode.OneWay, source: lstView));

            // 25×25 and End-aligned, so the icon sits at the right edge of the row it is placed
            // in.
            var btnShare = new SvgCachedImage()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25,
                HeightRequest = 25
            };
            // The source comes from the row item. With column "2", it reads ShareGray2.
            btnShare.SetBinding(CachedImage.SourceProperty, "ShareGray" + column);
            btnShare.GestureRecognizers.Add(shareGestureRecognizer);
            return btnShare;
        }

        /// <summary>
        /// Registers an element under a name in the cell's scope and, when the element has no
        /// StyleId yet, uses the same name as its StyleId.
        /// </summary>
        private static void RegisterTemplateName(INameScope nameScope, string name, Element element)
        {
            // The scope belongs to a single cell, so a name has to be unique only within that
            // cell.
            nameScope.RegisterName(name, element);
            // An existing StyleId is kept. The name is copied only when StyleId is still null, so
            // an element already carrying "x" stays "x".
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }
    }
}
