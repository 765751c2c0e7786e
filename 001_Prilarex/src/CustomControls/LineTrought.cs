using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// A label for an old price, drawn struck through.
    /// </summary>
    public class LineTrought : Label
    {
        public LineTrought()
        {
            TextDecorations = TextDecorations.Strikethrough;
        }
    }
}
