/*
 * Frame subclass adding no members; it behaves as a plain Frame.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class FrameCustom : Frame
    {
        public FrameCustom()
        {
        }
    }
}
