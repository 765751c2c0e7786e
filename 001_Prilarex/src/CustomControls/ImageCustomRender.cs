using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// The radar's banner image.
    /// </summary>
    public class ImageCustomRender : Image
    {
    }
}
