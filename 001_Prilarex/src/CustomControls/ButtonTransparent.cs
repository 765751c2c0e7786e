/*
 * Button subclass adding no members; it behaves as a plain Button.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class ButtonTransparent : Button
    {
        public ButtonTransparent()
        {
        }
    }
}
