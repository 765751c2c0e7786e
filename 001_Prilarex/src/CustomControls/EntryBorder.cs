/*
 * Entry subclass adding no members; it behaves as a plain Entry.
 */
using Prilarex.Helpers;
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class EntryBorder : Entry
    {
        public EntryBorder()
        {
        }
    }
}
