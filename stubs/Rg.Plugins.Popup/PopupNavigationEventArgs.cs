// Stand-in for Rg.Plugins.Popup.Events, a namespace the app imports but uses no type of: the arguments of a popup move.
using System;

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
    }
}
