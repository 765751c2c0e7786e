/*
 * WebView subclass adding no members; it behaves as a plain WebView.
 */
using Prilarex.Helpers;

using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class ExtendedWebView : WebView
    {
        public ExtendedWebView()
        {
            
        }
    }
}
