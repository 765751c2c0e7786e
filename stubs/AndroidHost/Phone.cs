// Stand-in for an Android phone running one activity: the launcher starts and stops it, a touch or the keyboard
// performs one input line, and the screen is read as text once the app is idle.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Speech;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidApplication = Android.App.Application;

namespace AndroidHost
{
    public sealed class Phone
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(100), Limit = TimeSpan.FromSeconds(15), Soon = TimeSpan.FromSeconds(1);

        readonly Func<Activity> create;
        readonly List<string> messages = new List<string>();
        Activity activity;
        List<Page> shown = new List<Page>();

        public Phone(Func<Activity> create) { this.create = create; }

        /// <summary>Launches the activity (create, start) and returns the screen.</summary>
        public string Start()
        {
            UiThread.Main.Crashed += Crashed;
            UiThread.Main.Idle += Appear;
            Run(() => { activity = create(); activity.PerformCreate(null); activity.PerformStart(); return null; });
            return Settle();
        }

        /// <summary>Performs one input line (tap, type, pick, back, say, or a dialog's answer) and returns the screen.</summary>
        public string Send(string line)
        {
            Run(() => Perform(line.Trim()));
            return Settle();
        }

        /// <summary>Stops the activity, as when the user leaves the app.</summary>
        public void Stop()
        {
            Run(() => { activity.PerformStop(); return null; });
            WaitIdle();
            UiThread.Main.Crashed -= Crashed;
            UiThread.Main.Idle -= Appear;
        }

        /// <summary>What the views of a shown page do on a phone: a page that comes on the screen gets its platform
        /// (pending alerts go out) and appears; one that leaves it disappears.</summary>
        void Appear()
        {
            var now = Screen.ShownPages();
            foreach (var page in Enumerable.Reverse(shown))
                if (!now.Contains(page)) page.SendDisappearing();
            foreach (var page in now)
                if (!shown.Contains(page))
                {
                    page.IsPlatformEnabled = true;
                    page.SendAppearing();
                }
            shown = now;
        }

        void Crashed(Exception exception) { lock (messages) messages.Add($"! crash: {exception.GetType().Name}: {exception.Message}"); }

        /// <summary>Runs work on the UI thread; a message it returns shows above the next screen.</summary>
        void Run(Func<string> work)
        {
            string message = null;
            using (var done = new ManualResetEventSlim())
            {
                UiThread.Main.Post(() =>
                {
                    try { message = work(); }
                    finally { done.Set(); }
                });
                if (!done.Wait(Limit)) message = "! not responding";
            }
            if (message != null) lock (messages) messages.Add(message);
        }

        string Settle()
        {
            WaitIdle();
            string screen = null;
            Run(() => { screen = Screen.Read().ToString(); return null; });
            lock (messages)
            {
                screen = string.Concat(messages.Select(m => m + Environment.NewLine)) + screen;
                messages.Clear();
            }
            return screen;
        }

        /// <summary>Waits until the UI thread has nothing to do (or waits for the user) and stays so for a moment.</summary>
        static void WaitIdle()
        {
            var ui = UiThread.Main;
            var watch = Stopwatch.StartNew();
            TimeSpan? quietSince = null;
            long posted = -1;
            while (watch.Elapsed < Limit)
            {
                bool waitingForUser = DeviceDialogs.Open != null || AndroidApplication.PendingRequest != null;
                var timer = ui.NextTimer;
                if (ui.Pending > 0 || ui.Operations > 0 && !waitingForUser || timer < Soon) quietSince = null;
                else if (quietSince == null || ui.Posted != posted) { quietSince = watch.Elapsed; posted = ui.Posted; }
                else if (watch.Elapsed - quietSince >= Quiet) return;
                Thread.Sleep(5);
            }
        }

        /// <summary>Performs an input line on the UI thread; returns a message, or null.</summary>
        string Perform(string line)
        {
            var screen = Screen.Read();
            var space = line.IndexOf(' ');
            var command = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();

            if (screen.Dialog != null)
            {
                var dialog = screen.Dialog;
                if (line == "accept" && dialog.Accept != null) dialog.SetResult(dialog.Accept);
                else if (line == "cancel") dialog.SetResult(dialog.Cancel);
                else if (line == "back") dialog.SetResult(null);
                else if (command == "type" && dialog.HasField) dialog.Text = rest;
                else return Tap(screen, command == "tap" ? rest : line);
                return null;
            }
            switch (command)
            {
                case "": return null;
                case "tap": return Tap(screen, rest);
                case "type": return Type(screen, rest);
                case "pick": return Pick(screen, rest);
                case "back": Back(screen); return null;
                case "pull": return Pull(screen);
                case "say": return Say(line, rest);
                default: return $"! unknown command: {line}";
            }
        }

        static string Tap(Screen screen, string wanted)
        {
            var target = Find(screen.Targets.Where(t => t.Tap != null), wanted, 0, 1, 2, 3);
            if (target == null) return $"! not found: {wanted}";
            if (!target.Enabled) return $"! disabled: {wanted}";
            target.Tap();
            return null;
        }

        /// <summary>Types into an entry, editor or search bar found by its placeholder or x:Name, then sends what
        /// the keyboard's action key sends (Completed, or the search button).</summary>
        static string Type(Screen screen, string rest)
        {
            var (target, wanted, text) = Named(screen.Targets.Where(t => t.Element is InputView).ToList(), rest).FirstOrDefault();
            if (target == null) return $"! not found: {rest}";
            var input = (InputView)target.Element;
            if (!target.Enabled || input.IsReadOnly) return $"! disabled: {wanted}";
            var value = text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
            ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            input.Text = value;
            switch (input)
            {
                case Entry entry: entry.SendCompleted(); break;
                case Editor editor: editor.SendCompleted(); break;
                case SearchBar searchBar: searchBar.OnSearchButtonPressed(); break;
            }
            ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            return null;
        }

        /// <summary>Picks an item of a picker found by its title or x:Name.</summary>
        static string Pick(Screen screen, string rest)
        {
            Picker found = null;
            foreach (var (target, wanted, value) in Named(screen.Targets.Where(t => t.Element is Picker).ToList(), rest))
            {
                var picker = (Picker)target.Element;
                found = picker;
                var item = Find(picker.Items, value, i => i, i => null, 0, 2);
                if (item == null) continue;
                if (!target.Enabled) return $"! disabled: {wanted}";
                picker.SelectedIndex = picker.Items.IndexOf(item);
                return null;
            }
            return found == null ? $"! not found: {rest}" : $"! not found: {rest} (items: {string.Join(", ", found.Items)})";
        }

        /// <summary>The hardware back button: closes the activity in front, else the popup, else the open menu, else
        /// the top modal page, else goes to the page and pops the navigation page if the page does not handle it.</summary>
        void Back(Screen screen)
        {
            if (Answer(Result.Canceled, null))
                return;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync();
                return;
            }
            var drawer = screen.Chain.OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (drawer != null)
            {
                drawer.IsPresented = false;
                return;
            }
            var main = Xamarin.Forms.Application.Current?.MainPage;
            if (main == null) return;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed()) main.Navigation.PopModalAsync();
                return;
            }
            if (!main.SendBackButtonPressed())
                screen.Chain.OfType<NavigationPage>().LastOrDefault(n => n.StackDepth > 1)?.PopAsync();
        }

        /// <summary>Pulls the page's list down, as a finger does to refresh it.</summary>
        static string Pull(Screen screen)
        {
            ListView List(Element element) => element as ListView ?? element.LogicalChildren.Select(List).FirstOrDefault(l => l != null);
            var list = screen.Chain.Count > 0 ? List(screen.Chain[^1]) : null;
            if (list == null || !list.IsPullToRefreshEnabled) return "! not found: a list to pull";
            list.BeginRefresh();
            return null;
        }

        /// <summary>Answers the activity started for a result (speech recognition) with what was said.</summary>
        static string Say(string line, string text)
        {
            var data = new Intent();
            data.PutStringArrayListExtra(RecognizerIntent.ExtraResults, text.Length == 0 ? new List<string>() : new List<string> { text });
            return Answer(Result.Ok, data) ? null : $"! not found: {line}";
        }

        /// <summary>Answers the activity started for a result, if one is in front.</summary>
        static bool Answer(Result result, Intent data)
        {
            var request = AndroidApplication.PendingRequest;
            if (request == null) return false;
            AndroidApplication.PendingRequest = null;
            AndroidApplication.Current.PerformActivityResult(request.Value.RequestCode, result, data);
            return true;
        }

        /// <summary>The fields that "FIELD VALUE" names, read every way: exact matches before loose ones.</summary>
        static IEnumerable<(Target Field, string Wanted, string Value)> Named(List<Target> fields, string rest)
        {
            foreach (var ways in new[] { new[] { 0, 1 }, new[] { 2, 3 } })
                foreach (var (wanted, value) in Splits(rest))
                    if (Find(fields, wanted, ways) is Target target)
                        yield return (target, wanted, value);
        }

        /// <summary>The ways to read "FIELD VALUE" when both may have spaces: the longest field first.</summary>
        static IEnumerable<(string, string)> Splits(string rest)
        {
            var words = rest.Split(' ');
            for (int k = words.Length; k >= 1; k--)
                yield return (string.Join(" ", words.Take(k)), string.Join(" ", words.Skip(k)));
        }

        static Target Find(IEnumerable<Target> targets, string wanted, params int[] ways) =>
            Find(targets, wanted, t => t.Text, t => t.Name, ways);

        /// <summary>Finds by shown text or name, in the given ways: 0 exact text, 1 exact name, 2 text contains
        /// (any case), 3 name (any case).</summary>
        static T Find<T>(IEnumerable<T> candidates, string wanted, Func<T, string> text, Func<T, string> name, params int[] ways) where T : class
        {
            var list = candidates.ToList();
            foreach (var way in ways)
            {
                var found = list.FirstOrDefault(c =>
                    way == 0 ? text(c) == wanted :
                    way == 1 ? name(c) == wanted :
                    way == 2 ? text(c) != null && text(c).IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0 :
                    string.Equals(name(c), wanted, StringComparison.OrdinalIgnoreCase));
                if (found != null) return found;
            }
            return null;
        }
    }
}
