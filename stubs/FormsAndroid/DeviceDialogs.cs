// Stand-in for the Android dialogs that Xamarin.Forms opens for Page.DisplayAlert, DisplayActionSheet and
// DisplayPromptAsync: the open dialogs, which the device shows and answers with SetResult.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class DeviceDialog
    {
        readonly object arguments;

        internal DeviceDialog(object arguments) { this.arguments = arguments; }

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        /// <summary>The buttons, or an action sheet's choices, in the order they are shown.</summary>
        public IReadOnlyList<string> Buttons { get; internal set; }
        public string Accept { get; internal set; }
        public string Cancel { get; internal set; }
        /// <summary>A prompt's text field: whether there is one, its placeholder and the text typed in it.</summary>
        public bool HasField { get; internal set; }
        public string Placeholder { get; internal set; }
        public string Text { get; set; }

        /// <summary>Closes the dialog as if the button was pressed; null is the back button.</summary>
        public void SetResult(string button)
        {
            lock (DeviceDialogs.open) DeviceDialogs.open.Remove(this);
            switch (arguments)
            {
                case AlertArguments alert: alert.SetResult(button != null && button == alert.Accept); break;
                case ActionSheetArguments sheet: sheet.SetResult(button); break;
                case PromptArguments prompt: prompt.SetResult(button != null && button == prompt.Accept ? Text ?? "" : null); break;
            }
        }
    }

    public static class DeviceDialogs
    {
        internal static readonly List<DeviceDialog> open = new List<DeviceDialog>();

        /// <summary>The dialog in front, or null.</summary>
        public static DeviceDialog Open { get { lock (open) return open.LastOrDefault(); } }

        static void Add(DeviceDialog dialog) { lock (open) open.Add(dialog); }

        internal static void Show(AlertArguments alert) => Add(new DeviceDialog(alert)
        {
            Title = alert.Title,
            Message = alert.Message,
            Accept = alert.Accept,
            Cancel = alert.Cancel,
            Buttons = new[] { alert.Cancel, alert.Accept }.Where(b => b != null).ToList(),
        });

        internal static void Show(ActionSheetArguments sheet) => Add(new DeviceDialog(sheet)
        {
            Title = sheet.Title,
            Cancel = sheet.Cancel,
            Buttons = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel }).Where(b => b != null).ToList(),
        });

        internal static void Show(PromptArguments prompt) => Add(new DeviceDialog(prompt)
        {
            Title = prompt.Title,
            Message = prompt.Message,
            Accept = prompt.Accept,
            Cancel = prompt.Cancel,
            Buttons = new[] { prompt.Cancel, prompt.Accept }.Where(b => b != null).ToList(),
            HasField = true,
            Placeholder = prompt.Placeholder,
            Text = prompt.InitialValue,
        });
    }
}
