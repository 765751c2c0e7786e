/*
 * Entry subclass adding no members; it behaves as a plain Entry.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class ButtonNone : Entry
    {
        public ButtonNone()
        {
        }
    }
}
