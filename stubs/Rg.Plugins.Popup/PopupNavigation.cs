// Stand-in for Rg.Plugins.Popup.Services' PopupNavigation: the stack of open popups; the device shows the top one over the page.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> popupStack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => popupStack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            popupStack.Add(page);
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            // Popping an empty stack does nothing here, where the library throws; animate is
            // ignored.
            if (popupStack.Count > 0)
                popupStack.RemoveAt(popupStack.Count - 1);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            popupStack.Clear();
            return Task.CompletedTask;
        }
    }
}
