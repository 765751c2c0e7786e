/*
 * Builds the product list's cell in code. LoadDataTemplate lays out two equal-width columns side
 * by side, and CreateProductColumn fills each one with a framed stack bound to the row's fields
 * that end in that column's suffix. Each column's add button and heart call commands on the list's
 * binding context and pass the whole row, so the page's view model must expose those commands for
 * both suffixes. The heart also needs the SvgImageSourceConverter resource in the page's
 * resources.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Prilarex.CustomControls;
using Xamarin.Forms;

namespace Prilarex.Views
{
    public partial class ProductsDeliveryView
    {
        /// <summary>
        /// The list's cell: one row item holds two products, the first column binds the fields
        /// ending in 1 and the second those ending in 2.
        /// </summary>
        private object LoadDataTemplate()
        {
            var columns = new Grid();
            // Star widths split the row evenly between its two products.
            columns.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columns.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The hearts bind to LikeOne and LikeSecond; every other field uses the column's
            // suffix.
            columns.Children.Add(CreateProductColumn("1", "LikeOne"), 0, 0);
            columns.Children.Add(CreateProductColumn("2", "LikeSecond"), 1, 0);
            // Each call returns a new ViewCell, so every row gets its own controls.
            return new ViewCell { View = columns };
        }

        private View CreateProductColumn(string column, string like)
        {
            var frame = new FrameCustom
            {
                Margin = new Thickness(2),
                HasShadow = false,
                OutlineColor = Color.White
            };
            // The whole frame hides when Coluna1Visivel or Coluna2Visivel is false.
            frame.SetBinding(VisualElement.IsVisibleProperty, "Coluna" + column + "Visivel");

            var content = new StackLayout();

            var foto = new CachedImage
            {
                LoadingPlaceholder = "logocinzaEncarte.png",
                Aspect = Aspect.AspectFit,
                HeightRequest = 85
            };
            // Example: column "2" binds Foto2; the placeholder shows until the image loads.
            foto.SetBinding(Image.SourceProperty, "Foto" + column);
            content.Children.Add(foto);

            var nome = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold };
            nome.SetBinding(Label.TextProperty, "Nome" + column);
            content.Children.Add(nome);

            var de = new Label
            {
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Silver,
                TextDecorations = TextDecorations.Strikethrough
            };
            // The struck-through old price shows only while VisibilidadeDePreco is true for this
            // column.
            de.SetBinding(VisualElement.IsVisibleProperty, "VisibilidadeDePreco" + column);
            // Example: a De_preco1 of "R$ 9,99" shows as "De: R$ 9,99".
            de.SetBinding(Label.TextProperty, new Binding("De_preco" + column, stringFormat: "De: {0}"));
            content.Children.Add(de);

            var por = new Label { FontSize = 18, FontAttributes = FontAttributes.Bold, TextColor = Color.Green };
            por.SetBinding(Label.TextProperty, new Binding("Por_preco" + column, stringFormat: "Por: {0}"));
            content.Children.Add(por);

            var observacao = new Label { FontSize = 11, FontAttributes = FontAttributes.Bold, TextColor = Color.Gray };
            observacao.SetBinding(Label.TextProperty, "Observacao" + column);
            content.Children.Add(observacao);

            var addCart = new Button { HeightRequest = 30, FontSize = 11 };
            addCart.SetBinding(Button.TextProperty, "ButtonAddCart" + column);
            addCart.SetBinding(VisualElement.BackgroundColorProperty, "ColorButtonAddCart" + column);
            addCart.SetBinding(Button.TextColorProperty, "TextColorButton" + column);
            // "." passes the whole row item, which holds both products, so each command must read
            // the fields of the column it serves.
            addCart.SetBinding(Button.CommandParameterProperty, ".");
            // The source is lstView, so BindingContext means the list's context, not the row's;
            // for column "1" the path is BindingContext.AddShopListCommand1.
            addCart.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddShopListCommand" + column, source: lstView));
            content.Children.Add(addCart);

            var likeTap = new TapGestureRecognizer();
            likeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            likeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.LikeCommand" + column, source: lstView));
            var likeImage = new SvgCachedImage { WidthRequest = 30, HeightRequest = 30 };
            // The converter is taken from the page's own Resources each time a cell is built, so
            // the key must be present there.
            likeImage.SetBinding(Image.SourceProperty, new Binding(like, converter: (IValueConverter)Resources["SvgImageSourceConverter"]));
            // The tap is attached to the image, so only a tap on the heart runs the like command.
            likeImage.GestureRecognizers.Add(likeTap);
            content.Children.Add(likeImage);

            frame.Content = content;
            return frame;
        }
    }
}
