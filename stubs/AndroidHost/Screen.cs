// Stand-in for the phone's screen: what the app shows (the current page, the menu, a popup, a dialog) as plain
// text, one element a line, and the things on it that a touch or the keyboard reaches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidApplication = Android.App.Application;

namespace AndroidHost
{
    /// <summary>An element on the screen: the text it is found by, its x:Name (a page field, else its StyleId, which x:Name also sets, as in a list row), and what a tap on it does.</summary>
    sealed class Target
    {
        public Element Element;
        public string Text;
        public string Name;
        public Action Tap;
        public bool Enabled = true;
    }

    sealed class Screen
    {
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        readonly StringBuilder text = new StringBuilder();
        Dictionary<Element, string> names = new Dictionary<Element, string>();

        /// <summary>The targets of the layer in front: the dialog, else the popup, else the menu, else the page.</summary>
        public List<Target> Targets { get; private set; } = new List<Target>();
        /// <summary>The pages shown, from the application's main page (or the top modal page) to the current one.</summary>
        public List<Page> Chain { get; } = new List<Page>();
        public DeviceDialog Dialog { get; private set; }

        public override string ToString() => text.ToString();

        /// <summary>Reads the screen; runs on the UI thread.</summary>
        public static Screen Read()
        {
            var screen = new Screen();
            var main = Xamarin.Forms.Application.Current?.MainPage;
            if (main != null)
            {
                var page = Current(main.Navigation.ModalStack.LastOrDefault() ?? main, screen.Chain);
                var drawer = screen.Chain.OfType<FlyoutPage>().FirstOrDefault(f => !f.IsPresented);
                screen.Layer(string.IsNullOrEmpty(page?.Title) ? null : $"== {page.Title} ==", page, screen.Chain.SelectMany(p => p.ToolbarItems), drawer);
                foreach (var flyout in screen.Chain.OfType<FlyoutPage>().Where(f => f.IsPresented).ToList())
                    screen.Layer("== menu ==", Current(flyout.Flyout, null), Enumerable.Empty<ToolbarItem>(), null);
                var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
                if (popup != null)
                    screen.Layer("== popup ==", popup, Enumerable.Empty<ToolbarItem>(), null);
            }
            screen.ShowDialog(DeviceDialogs.Open);
            var request = AndroidApplication.PendingRequest;
            if (request != null)
                screen.text.AppendLine($"== activity: {request.Value.Intent.Action} ==");
            return screen;
        }

        /// <summary>The pages on the screen: the main page's (or top modal page's) chain, an open menu's, the popups.</summary>
        public static List<Page> ShownPages()
        {
            var pages = new List<Page>();
            var main = Xamarin.Forms.Application.Current?.MainPage;
            if (main == null) return pages;
            Current(main.Navigation.ModalStack.LastOrDefault() ?? main, pages);
            foreach (var flyout in pages.OfType<FlyoutPage>().Where(f => f.IsPresented).ToList())
                Current(flyout.Flyout, pages);
            pages.AddRange(PopupNavigation.Instance.PopupStack);
            return pages;
        }

        /// <summary>The page a page container shows: a navigation page's current page, a flyout (or master-detail) page's detail, a tabbed page's current tab.</summary>
        public static Page Current(Page page, List<Page> chain)
        {
            while (page != null)
            {
                chain?.Add(page);
                switch (page)
                {
                    case FlyoutPage flyout: page = flyout.Detail; break;
                    case NavigationPage navigation: page = navigation.CurrentPage; break;
                    case MultiPage<Page> multi: page = multi.CurrentPage ?? multi.Children.FirstOrDefault(); break;
                    default: return page;
                }
            }
            return null;
        }

        /// <summary>Shows a page with its title and toolbar; drawer is a flyout page whose menu button the toolbar shows.</summary>
        void Layer(string header, Page page, IEnumerable<ToolbarItem> toolbar, FlyoutPage drawer)
        {
            Targets = new List<Target>();
            names = Names(page);
            if (header != null) text.AppendLine(header);
            var items = toolbar.ToList();
            if (drawer != null) Targets.Add(new Target { Text = "menu", Tap = () => drawer.IsPresented = true });
            if (items.Count > 0 || drawer != null)
            {
                text.AppendLine("toolbar: " + string.Join(" ", (drawer != null ? new[] { "[menu]" } : new string[0]).Concat(items.Select(i => $"[{i.Text}]"))));
                MenuTargets(items);
            }
            var lines = new List<string>();
            if (page is ContentPage content) Walk(content.Content, null, false, lines);
            foreach (var line in lines) text.AppendLine(line);
        }

        /// <summary>Toolbar items and context actions: a tap activates the item.</summary>
        void MenuTargets(IEnumerable<MenuItem> items)
        {
            foreach (var item in items)
                Targets.Add(new Target { Element = item, Text = item.Text, Tap = ((IMenuItemController)item).Activate, Enabled = item.IsEnabled });
        }

        /// <summary>The page's x:Name fields: the private fields of Element type that its class declares.</summary>
        static Dictionary<Element, string> Names(Page page)
        {
            var found = new Dictionary<Element, string>();
            for (var type = page?.GetType(); type != null && type.Assembly != typeof(Page).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(page) is Element element && !found.ContainsKey(element))
                        found[element] = field.Name;
            return found;
        }

        void ShowDialog(DeviceDialog dialog)
        {
            if (dialog == null) return;
            Dialog = dialog;
            Targets = new List<Target>();
            text.AppendLine("== dialog ==");
            if (!string.IsNullOrEmpty(dialog.Title)) text.AppendLine(dialog.Title);
            if (!string.IsNullOrEmpty(dialog.Message)) text.AppendLine(dialog.Message);
            if (dialog.HasField) text.AppendLine($"[{dialog.Placeholder}: {dialog.Text}]");
            foreach (var button in dialog.Buttons)
            {
                text.AppendLine($"[{button}]");
                Targets.Add(new Target { Text = button, Tap = () => dialog.SetResult(button) });
            }
        }

        /// <summary>Shows a visible element and what is in it; tap is what a touch on it does (its own tap
        /// gesture, else its row's or its container's), gesture tells whether that comes from a tap gesture.</summary>
        void Walk(Element element, Action tap, bool gesture, List<string> lines)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible) return;
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer recognizer)
            {
                tap = () => recognizer.SendTapped(view);
                gesture = true;
            }
            switch (element)
            {
                case Label label:
                    var labelText = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    Show(lines, label, labelText, tap, labelText);
                    break;
                case Button button:
                    var buttonText = string.IsNullOrEmpty(button.Text) ? ImageName(button.ImageSource) : button.Text;
                    Show(lines, button, buttonText, button.SendClicked, Bracket(buttonText));
                    break;
                case ImageButton imageButton:
                    var imageButtonName = ImageName(imageButton.Source);
                    Show(lines, imageButton, imageButtonName, imageButton.SendClicked, Bracket(imageButtonName));
                    break;
                case InputView input:
                    // Masks each typed character with an asterisk. Android's password field shows
                    // dots.
                    var typed = input is Entry entry && entry.IsPassword ? new string('*', input.Text?.Length ?? 0) : input.Text;
                    Show(lines, input, Caption(input.Placeholder), tap, $"[{input.Placeholder}: {typed}]");
                    break;
                case Picker picker:
                    var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                    Show(lines, picker, Caption(picker.Title), tap, $"[{picker.Title}: {selected}]");
                    break;
                case DatePicker datePicker:
                    Show(lines, datePicker, null, tap, Bracket(datePicker.Date.ToString(datePicker.Format)));
                    break;
                case TimePicker timePicker:
                    Show(lines, timePicker, null, tap, Bracket(DateTime.Today.Add(timePicker.Time).ToString(timePicker.Format)));
                    break;
                case Switch toggle:
                    Show(lines, toggle, null, () => toggle.IsToggled = !toggle.IsToggled, toggle.IsToggled ? "(on)" : "(off)");
                    break;
                case CheckBox checkBox:
                    Show(lines, checkBox, null, () => checkBox.IsChecked = !checkBox.IsChecked, checkBox.IsChecked ? "[x]" : "[ ]");
                    break;
                case ActivityIndicator indicator:
                    Show(lines, indicator, null, tap, indicator.IsRunning ? "(loading)" : null);
                    break;
                case WebView web:
                    var url = web.Source is UrlWebViewSource urlSource ? urlSource.Url : web.Source != null ? "page" : null;
                    Show(lines, web, url, tap, url == null ? null : "(web) " + url);
                    break;
                case Image image:
                    var imageName = gesture ? ImageName(image.Source) : null;
                    Show(lines, image, imageName, tap, imageName);
                    break;
                case ListView list:
                    Target(list, null, tap);
                    Rows(list, tap, lines);
                    break;
                case ItemsView items:
                    Target(items, null, tap);
                    Items(items, tap, lines);
                    break;
                case ScrollView scroll:
                    Target(scroll, null, tap);
                    Walk(scroll.Content, tap, gesture, lines);
                    break;
                case ContentView contentView:
                    Target(contentView, null, tap);
                    Walk(contentView.Content, tap, gesture, lines);
                    break;
                case Grid grid:
                    Target(grid, null, tap);
                    foreach (var row in grid.Children.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn).GroupBy(Grid.GetRow))
                        Joined(row, tap, gesture, lines);
                    break;
                case StackLayout stack when stack.Orientation == StackOrientation.Horizontal:
                    Target(stack, null, tap);
                    Joined(stack.Children, tap, gesture, lines);
                    break;
                case Layout layout:
                    Target(layout, null, tap);
                    foreach (var child in ((IElementController)layout).LogicalChildren)
                        Walk(child, tap, gesture, lines);
                    break;
                case Xamarin.Forms.GoogleMaps.Map map:
                    Target(map, null, tap);
                    foreach (var pin in map.Pins) lines.Add("(pin) " + pin.Label);
                    break;
                default:
                    var shown = element.GetType().GetProperty("Text")?.GetValue(element) as string;
                    Show(lines, element, shown, tap, shown);
                    break;
            }
        }

        /// <summary>Views side by side (a row of a grid, a horizontal stack) share one line when each shows one line.</summary>
        void Joined(IEnumerable<View> views, Action tap, bool gesture, List<string> lines)
        {
            var parts = new List<List<string>>();
            foreach (var view in views)
            {
                var part = new List<string>();
                Walk(view, tap, gesture, part);
                parts.Add(part);
            }
            if (parts.All(p => p.Count <= 1))
            {
                var line = string.Join(" ", parts.SelectMany(p => p));
                if (line.Length > 0) lines.Add(line);
            }
            else
                foreach (var part in parts) lines.AddRange(part);
        }

        void Rows(ListView list, Action tap, List<string> lines)
        {
            Walk(list.HeaderElement, tap, false, lines);
            // Every row is read. Android's ListView builds cells only for the rows on screen and
            // reuses them.
            var rows = list.TemplatedItems;
            if (list.IsGroupingEnabled)
                for (int g = 0; g < rows.Count; g++)
                {
                    var group = ((ITemplatedItemsList<Cell>)rows).GetGroup(g);
                    if (group.HeaderContent != null) Row(group.HeaderContent, null, "# ", lines);
                    for (int i = 0; i < group.Count; i++)
                    {
                        int groupIndex = g, index = i;
                        var cell = group[i];
                        Row(cell, () => list.NotifyRowTapped(groupIndex, index, cell), "- ", lines);
                    }
                }
            else
                for (int i = 0; i < rows.Count; i++)
                {
                    int index = i;
                    var cell = rows[i];
                    Row(cell, () => list.NotifyRowTapped(index, cell), "- ", lines);
                }
            Walk(list.FooterElement, tap, false, lines);
        }

        void Row(Cell cell, Action tap, string prefix, List<string> lines)
        {
            var parts = new List<string>();
            switch (cell)
            {
                case ViewCell viewCell:
                    Walk(viewCell.View, tap, false, parts);
                    break;
                case TextCell textCell:
                    Show(parts, textCell, textCell.Text, tap, textCell.Text);
                    Show(parts, textCell, textCell.Detail, tap, textCell.Detail);
                    break;
                default:
                    Walk(cell, tap, false, parts);
                    break;
            }
            if (cell.ContextActions.Count > 0)
            {
                parts.Add("menu: " + string.Join(" ", cell.ContextActions.Select(m => $"[{m.Text}]")));
                MenuTargets(cell.ContextActions);
            }
            var line = string.Join(" | ", parts);
            lines.Add(prefix + line);
            Targets.Add(new Target { Element = cell, Text = line, Tap = tap, Enabled = cell.IsEnabled });
        }

        /// <summary>A CollectionView's or CarouselView's items, each made from the item template with the item as
        /// its binding context, and kept while the item is in the list.</summary>
        void Items(ItemsView view, Action tap, List<string> lines)
        {
            var items = view.ItemsSource?.Cast<object>().Where(i => i != null).ToList() ?? new List<object>();
            if (items.Count == 0)
            {
                if (view.EmptyView is View emptyView) Walk(emptyView, tap, false, lines);
                else Show(lines, view, view.EmptyView?.ToString(), tap, view.EmptyView?.ToString());
            }
            var views = itemViews.GetOrCreateValue(view);
            foreach (var stale in views.Keys.Except(items).ToList())
            {
                view.RemoveLogicalChild(views[stale]);
                views.Remove(stale);
            }
            foreach (var item in items)
            {
                var rowTap = view is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None ? () => Select(selectable, item) : tap;
                var parts = new List<string>();
                if (view.ItemTemplate == null)
                    Show(parts, view, item.ToString(), rowTap, item.ToString());
                else
                {
                    if (!views.TryGetValue(item, out var itemView))
                    {
                        var template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, view) : view.ItemTemplate;
                        // A view is built for every item in the list. Xamarin's CollectionView on
                        // Android builds views only for the items on screen and recycles them.
                        itemView = (View)template.CreateContent();
                        itemView.BindingContext = item;
                        view.AddLogicalChild(itemView);
                        views[item] = itemView;
                    }
                    Walk(itemView, rowTap, false, parts);
                }
                var line = string.Join(" | ", parts);
                lines.Add("- " + line);
                Targets.Add(new Target { Element = view, Text = line, Tap = rowTap });
            }
        }

        static void Select(SelectableItemsView view, object item)
        {
            if (view.SelectionMode == SelectionMode.Single) view.SelectedItem = item;
            else if (!view.SelectedItems.Remove(item)) view.SelectedItems.Add(item);
        }

        /// <summary>Adds the element's line, if it shows one, and the element as a target found by text.</summary>
        void Show(List<string> lines, Element element, string text, Action tap, string line)
        {
            if (!string.IsNullOrEmpty(line)) lines.Add(line);
            Target(element, text, tap);
        }

        /// <summary>What a field is found by: its placeholder (or title), else the label shown just before it.</summary>
        string Caption(string placeholder)
        {
            if (!string.IsNullOrEmpty(placeholder)) return placeholder;
            var before = Targets.LastOrDefault(t => t.Text != null);
            return before?.Element is Label ? before.Text : null;
        }

        static string Bracket(string text) => string.IsNullOrEmpty(text) ? null : $"[{text}]";

        void Target(Element element, string shown, Action tap) => Targets.Add(new Target
        {
            Element = element,
            Text = shown,
            Name = names.TryGetValue(element, out var name) ? name : element.StyleId,
            Tap = tap,
            Enabled = !(element is VisualElement visual) || visual.IsEnabled,
        });

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return Path.GetFileName(file.File);
                case UriImageSource uri: return uri.Uri == null ? null : Path.GetFileName(uri.Uri.AbsolutePath);
                default: return source?.ToString();
            }
        }
    }
}
