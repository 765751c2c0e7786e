using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// Adds nothing to Label and only provides a separate type.
    /// </summary>
    public class LabelCustom : Label
    {
    }
}
