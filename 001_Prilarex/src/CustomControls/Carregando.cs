/*
 * Grid whose constructor adds one gray label with font size 18 showing a fixed loading text.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class Carregando : Grid
    {
        Label localizando;
        Label ofertas;
        public Carregando()
        {
            localizando = CreateLabel("Localizando ofertas...");
        }
        /// <summary>
        /// Adds the new label to this grid's children before returning it, so the caller only keeps
        /// a reference.
        /// </summary>
        Label CreateLabel(string text)
        {
            var label = new Label
            {
                Text = text
            };
            label.TextColor = Color.Gray;
            label.FontSize = 18;

            Children.Add(label);

            return label;
        }
    }
}
