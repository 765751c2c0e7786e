/*
 * Builds, in code, the cell template for a list that shows two offer cards side by side in each
 * row, reading every value from one row object through properties suffixed 1 for the left card and
 * 2 for the right. LoadDataTemplate hands the list a DataTemplate whose factory creates a fresh
 * ViewCell each time the list asks for a cell, so the whole view tree below is rebuilt per cell
 * and not shared. Each card is a Frame holding a grid of image, name, old price, current price,
 * notes, separator, list button and like icon. Taps on these controls are routed to
 * AddListaCompras, Like1 and Like2 on this page, with the row object itself as the parameter.
 */
using Prilarex.ViewModels;
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class RadarOfferAndroidView : ContentPage
	{
		/// <summary>
		/// Cria Novo DataTemplate para melhorar performance no Android
		/// </summary>
		/// <returns>The data template.</returns>
		private object LoadDataTemplate()
        {
            // The lambda runs once for each cell the list creates, not once per item, so a cell's
            // controls and event subscriptions are reused whenever the list assigns that cell a
            // new row object as its binding context.
            return new DataTemplate(() =>
            {
                // Root Grid
                var root = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition  { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition  { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // === 1 ===
                var frameColuna1 = new Frame
                {
                    Margin = new Thickness(2, 2, 2, 2),
                    HasShadow = false,
                    OutlineColor = Color.White
                };
                // Binding visibility to Coluna1Visivel lets a row hide this card and show only the
                // right-hand one; the frame still occupies column 0, so the other card does not
                // widen to fill the space.
                frameColuna1.SetBinding(Frame.IsVisibleProperty, new Binding("Coluna1Visivel"));
                // Column 0 of the root grid, whose two star columns split the row into equal
                // halves.
                Grid.SetColumn(frameColuna1, 0);


                // Seven auto-height rows stack the card's parts in order, so each row is only as
                // tall as its content; every child below spans both columns, so the 40-unit fixed
                // column never holds a control on its own.
                var frameColuna1Content = new Grid
                {
                    RowDefinitions =
                                    {
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto }
                                    },
                    ColumnDefinitions =
                                    {
                                        new ColumnDefinition  { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition  { Width = new GridLength(40, GridUnitType.Absolute) }

                                    }
                };
                Grid.SetColumn(frameColuna1Content, 0);



                // WidthRequest 65 and HeightRequest 85 are requested sizes; with FillAndExpand and
                // AspectFit the image can grow to the card width while keeping its proportions,
                // and the placeholder file is drawn until Foto1 has loaded.
                var Coluna1Image = new FFImageLoading.Forms.CachedImage
                {
                    LoadingPlaceholder = "logocinzaEncarte.png",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 65,
                    HeightRequest = 85
                };
                Grid.SetRow(Coluna1Image, 0);
                Grid.SetColumn(Coluna1Image, 0);
                Grid.SetColumnSpan(Coluna1Image, 2);
                // The source comes from the row's Foto1 value, so it changes each time a recycled
                // cell gets a new row object.
                Coluna1Image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding(path: "Foto1"));


                frameColuna1Content.Children.Add(Coluna1Image);

                var Coluna1Nome = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(Coluna1Nome, 1);
                Grid.SetColumn(Coluna1Nome, 0);
                Grid.SetColumnSpan(Coluna1Nome, 2);
                // Nome1 supplies the product name shown in bold at 14 points directly under the
                // image.
                Coluna1Nome.SetBinding(Label.TextProperty, new Binding(path: "Nome1"));
                frameColuna1Content.Children.Add(Coluna1Nome);

                var Coluna1Precode = new Prilarex.CustomControls.LineTrought
                {
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Silver,
                };
                Grid.SetRow(Coluna1Precode, 2);
                Grid.SetColumn(Coluna1Precode, 0);
                Grid.SetColumnSpan(Coluna1Precode, 2);
                // The old-price line is shown or hidden from VisibilidadeDePreco1, independently
                // of the frame's visibility, so a card can be visible with no old price line.
                Coluna1Precode.SetBinding(Prilarex.CustomControls.LineTrought.IsVisibleProperty, new Binding(path: "VisibilidadeDePreco1"));
                // StringFormat prefixes the bound value; a De_preco1 of 12,90 is displayed as "De:
                // 12,90".
                Coluna1Precode.SetBinding(Label.TextProperty, new Binding(path: "De_preco1", stringFormat: "De: {0}"));
                frameColuna1Content.Children.Add(Coluna1Precode);


                var Coluna1Preco = new Label
                {
                    FontSize = 18,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Green
                };
                Grid.SetRow(Coluna1Preco, 3);
                Grid.SetColumn(Coluna1Preco, 0);
                Grid.SetColumnSpan(Coluna1Preco, 2);
                // Same formatting for the current price, so Por_preco1 of 9,90 appears as "Por:
                // 9,90" in larger green text.
                Coluna1Preco.SetBinding(Label.TextProperty, new Binding(path: "Por_preco1", stringFormat: "Por: {0}"));
                frameColuna1Content.Children.Add(Coluna1Preco);


                var Coluna1Observacoes = new Label
                {
                    FontSize = 11,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Gray
                };
                Grid.SetRow(Coluna1Observacoes, 4);
                Grid.SetColumn(Coluna1Observacoes, 0);
                Grid.SetColumnSpan(Coluna1Observacoes, 2);
                // Observacao1 fills the small gray note line under the price.
                Coluna1Observacoes.SetBinding(Label.TextProperty, new Binding(path: "Observacao1"));
                frameColuna1Content.Children.Add(Coluna1Observacoes);

                // A 1-unit-high light gray box at 0.3 opacity acts as a thin divider between the
                // text block and the button.
                var Coluna1Separador = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    Opacity = 0.3,
                    HeightRequest = 1
                };
                Grid.SetRow(Coluna1Separador, 5);
                Grid.SetColumn(Coluna1Separador, 0);
                Grid.SetColumnSpan(Coluna1Separador, 2);

                frameColuna1Content.Children.Add(Coluna1Separador);

                // ClassId is the one setting that differs between this button and the right card's
                // button, which both raise AddListaCompras, so it is what separates the two cards'
                // clicks; the background colour has alpha 255 and is fully opaque.
                var Coluna1AddCarrinho = new Button
                {
                    ClassId = "Coluna1",
                    FontSize = 12,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = "Minha Lista",
                    BackgroundColor = Color.FromRgba(136, 192, 107, 255),
                    HeightRequest = 30

                };
                Grid.SetRow(Coluna1AddCarrinho, 6);
                Grid.SetColumn(Coluna1AddCarrinho, 0);
                Grid.SetColumnSpan(Coluna1AddCarrinho, 2);

                // Subscribing inside the factory attaches the handler to each created button once,
                // and since the button survives cell reuse it keeps that single subscription.
                Coluna1AddCarrinho.Clicked += AddListaCompras;
                // The parameter is bound to the whole row object (path "."), not to a single item,
                // so it always carries both cards' data for whichever row the cell shows at the
                // moment of the click.
                Coluna1AddCarrinho.SetBinding(Button.CommandParameterProperty, new Binding(path: "."));

                frameColuna1Content.Children.Add(Coluna1AddCarrinho);

                // The icon source is a fixed file, not a binding, so no row property sets the
                // heart's appearance from the template.
                var Coluna1Like = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    BackgroundColor = Color.Transparent,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 30,
                    HeightRequest = 30,
                    Source = "heartunliked.svg",
                };
                // Row index 7 places the icon after the button, below the seven rows defined
                // above.
                Grid.SetRow(Coluna1Like, 7);
                Grid.SetColumn(Coluna1Like, 0);
                Grid.SetColumnSpan(Coluna1Like, 2);

                var tapGestureRecognizerCol1 = new TapGestureRecognizer();
                // The left card's icon goes to Like1 and the right card's to Like2, so the handler
                // itself tells the sides apart rather than a ClassId.
                tapGestureRecognizerCol1.Tapped += Like1;
                var binding = new Binding(path: ".");
                // As with the button, the tap parameter is the entire row object bound through
                // ".", updated automatically when the cell is reused.
                tapGestureRecognizerCol1.SetBinding(TapGestureRecognizer.CommandParameterProperty, binding);
                // One tap is enough to raise Tapped.
                tapGestureRecognizerCol1.NumberOfTapsRequired = 1;
                Coluna1Like.GestureRecognizers.Add(tapGestureRecognizerCol1);

                frameColuna1Content.Children.Add(Coluna1Like);

                // Assigning the grid as frame content must come before the frame joins the root so
                // the card is complete when it is laid out.
                frameColuna1.Content = frameColuna1Content;
                root.Children.Add(frameColuna1);


                // The right card repeats the left card's structure exactly, changing only the
                // suffix 2 in every binding path, the ClassId and the tap handler.
                var frameColuna2 = new Frame
                {
                    Margin = new Thickness(2, 2, 2, 2),
                    HasShadow = false
                };
                // Coluna2Visivel hides the right card, leaving the left half in place.
                frameColuna2.SetBinding(Frame.IsVisibleProperty, new Binding("Coluna2Visivel"));
                frameColuna2.OutlineColor = Color.White;
                // Column 1 puts this card in the right half of the root grid.
                Grid.SetColumn(frameColuna2, 1);


                // === 2 ===

                var frameColuna2Content = new Grid
                {
                    RowDefinitions =
                                    {
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto },
                                        new RowDefinition  { Height = GridLength.Auto }
                                    },
                    ColumnDefinitions =
                                    {
                                        new ColumnDefinition  { Width = new GridLength(1, GridUnitType.Star) },
                                        new ColumnDefinition  { Width = new GridLength(40, GridUnitType.Absolute) }

                                    }
                };
                Grid.SetColumn(frameColuna2Content, 1);

                var Coluna2Image = new FFImageLoading.Forms.CachedImage
                {
                    LoadingPlaceholder = "logocinzaEncarte.png",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 65,
                    HeightRequest = 85
                };
                Grid.SetRow(Coluna2Image, 0);
                Grid.SetColumn(Coluna2Image, 0);
                Grid.SetColumnSpan(Coluna2Image, 2);
                // Foto2 feeds the right card's image, shown after the placeholder while loading.
                Coluna2Image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding(path: "Foto2"));
                frameColuna2Content.Children.Add(Coluna2Image);

                var Coluna2Nome = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(Coluna2Nome, 1);
                Grid.SetColumn(Coluna2Nome, 0);
                Grid.SetColumnSpan(Coluna2Nome, 2);
                // Nome2 gives the right card's name.
                Coluna2Nome.SetBinding(Label.TextProperty, new Binding(path: "Nome2"));
                frameColuna2Content.Children.Add(Coluna2Nome);

                var Coluna2Precode = new Prilarex.CustomControls.LineTrought
                {
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Silver,

                };
                Grid.SetRow(Coluna2Precode, 2);
                Grid.SetColumn(Coluna2Precode, 0);
                Grid.SetColumnSpan(Coluna2Precode, 2);
                // VisibilidadeDePreco2 controls the right card's old-price line on its own.
                Coluna2Precode.SetBinding(Prilarex.CustomControls.LineTrought.IsVisibleProperty, new Binding(path: "VisibilidadeDePreco2"));
                // Displays De_preco2 as "De: " followed by the value, for example "De: 7,50".
                Coluna2Precode.SetBinding(Label.TextProperty, new Binding(path: "De_preco2", stringFormat: "De: {0}"));

                frameColuna2Content.Children.Add(Coluna2Precode);


                var Coluna2Preco = new Label
                {
                    FontSize = 18,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Green
                };
                Grid.SetRow(Coluna2Preco, 3);
                Grid.SetColumn(Coluna2Preco, 0);
                Grid.SetColumnSpan(Coluna2Preco, 2);
                // Por_preco2 shown as "Por: " plus the value in green.
                Coluna2Preco.SetBinding(Label.TextProperty, new Binding(path: "Por_preco2", stringFormat: "Por: {0}"));
                frameColuna2Content.Children.Add(Coluna2Preco);


                var Coluna2Observacoes = new Label
                {
                    FontSize = 11,
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Gray
                };
                Grid.SetRow(Coluna2Observacoes, 4);
                Grid.SetColumn(Coluna2Observacoes, 0);
                Grid.SetColumnSpan(Coluna2Observacoes, 2);
                // Observacao2 fills the right card's note line.
                Coluna2Observacoes.SetBinding(Label.TextProperty, new Binding(path: "Observacao2"));
                frameColuna2Content.Children.Add(Coluna2Observacoes);

                var Coluna2Separador = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    Opacity = 0.3,
                    HeightRequest = 1
                };
                Grid.SetRow(Coluna2Separador, 5);
                Grid.SetColumn(Coluna2Separador, 0);
                Grid.SetColumnSpan(Coluna2Separador, 2);

                frameColuna2Content.Children.Add(Coluna2Separador);

                // ClassId "Coluna2" marks clicks from the right card for the shared
                // AddListaCompras handler.
                var Coluna2AddCarrinho = new Button
                {
                    ClassId = "Coluna2",
                    FontSize = 12,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = "Minha Lista",
                    BackgroundColor = Color.FromRgba(136, 192, 107, 255),
                    HeightRequest = 30

                };
                Grid.SetRow(Coluna2AddCarrinho, 6);
                Grid.SetColumn(Coluna2AddCarrinho, 0);
                Grid.SetColumnSpan(Coluna2AddCarrinho, 2);

                // Same handler as the left button; only ClassId differs between the two senders.
                Coluna2AddCarrinho.Clicked += AddListaCompras;
                // Again the whole row object is passed, not the right-hand item alone.
                Coluna2AddCarrinho.SetBinding(Button.CommandParameterProperty, new Binding(path: "."));

                frameColuna2Content.Children.Add(Coluna2AddCarrinho);


                var Coluna2Like = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    BackgroundColor = Color.Transparent,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 30,
                    HeightRequest = 30,
                    Source = "heartunliked.svg",
                };
                Grid.SetRow(Coluna2Like, 7);
                Grid.SetColumn(Coluna2Like, 0);
                Grid.SetColumnSpan(Coluna2Like, 2);
                var tapGestureRecognizerCol2 = new TapGestureRecognizer();
                // Like2 receives taps from the right card's heart only.
                tapGestureRecognizerCol2.Tapped += Like2;
                var bindingCol2 = new Binding(path: ".");
                // Binding the row object as the parameter keeps it current across cell reuse.
                tapGestureRecognizerCol2.SetBinding(TapGestureRecognizer.CommandParameterProperty, bindingCol2);
                tapGestureRecognizerCol2.NumberOfTapsRequired = 1;
                Coluna2Like.GestureRecognizers.Add(tapGestureRecognizerCol2);


                frameColuna2Content.Children.Add(Coluna2Like);
                frameColuna2.Content = frameColuna2Content;
                root.Children.Add(frameColuna2);

                // The ViewCell wraps the two-card grid; the list measures and recycles cells at
                // this level.
                return new ViewCell { View = root };
            });
        }
	}
}
