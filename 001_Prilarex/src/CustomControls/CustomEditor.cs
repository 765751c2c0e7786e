/*
 * Editor subclass adding no members; it behaves as a plain Editor.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
	public class CustomEditor : Editor
    {
		public CustomEditor ()
		{
		}
	}
}
