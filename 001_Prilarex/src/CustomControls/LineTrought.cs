using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// A label whose text is drawn struck through (an old price, a checked list item).
    /// </summary>
    public class LineTrought : Label
    {
        public LineTrought()
        {
            TextDecorations = TextDecorations.Strikethrough;
        }
    }
}
