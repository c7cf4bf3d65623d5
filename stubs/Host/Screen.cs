// Stand-in for the phone's screen (the renderers): draws the page on top as text and remembers what can be
// tapped or typed into. Runs on the UI thread only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;

namespace Host
{
    internal sealed class Screen
    {
        private readonly List<(string Text, Element Element, Action Tap)> targets = new List<(string, Element, Action)>();
        private readonly List<Action<string>> inputs = new List<Action<string>>();
        private readonly Dictionary<Element, Action> rows = new Dictionary<Element, Action>();
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        private readonly ConditionalWeakTable<WebView, string> webFiles = new ConditionalWeakTable<WebView, string>();
        private readonly string deviceDir;
        private StringBuilder text;
        private int rowNumber;
        private Page shown;

        public Screen(string deviceDir) => this.deviceDir = deviceDir;

        /// <summary>The leaf page on top: the last modal page, or the main page, through navigation pages.</summary>
        public static Page Top(Application app)
        {
            var page = app?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? app?.MainPage;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        public string Draw(Application app)
        {
            targets.Clear();
            inputs.Clear();
            rows.Clear();
            text = new StringBuilder();
            rowNumber = 0;
            var page = Top(app);
            if (page == null)
                return "(blank screen)\n";
            Show(app, page);
            var nav = page.Parent as NavigationPage;
            text.AppendLine($"== {(nav?.StackDepth > 1 || app.MainPage.Navigation.ModalStack.Count > 0 ? "< " : string.Empty)}{page.Title} ==");
            var toolbar = page.ToolbarItems.Concat(nav?.ToolbarItems ?? Enumerable.Empty<ToolbarItem>()).ToList();
            if (toolbar.Count > 0)
            {
                text.AppendLine("toolbar: " + string.Join(" | ", toolbar.Select(t => $"[{Name(t)}]")));
                foreach (var item in toolbar)
                    targets.Add((Name(item), item, () => { if (item.IsEnabled) ((IMenuItemController)item).Activate(); }));
            }
            if (page.IsBusy)
                text.AppendLine("(busy)");
            Walk(page, null);
            return text.ToString();
        }

        /// <summary>As a renderer does when a page comes on screen: it is enabled, appears, and the one before disappears.</summary>
        private void Show(Application app, Page page)
        {
            for (Element e = page; e != null; e = e.Parent)
                if (e is VisualElement ve)
                    ve.IsPlatformEnabled = true;
            if (page == shown)
                return;
            shown?.SendDisappearing();
            shown = page;
            var chain = new List<Page>();
            for (Element e = page; e is Page p; e = e.Parent)
                chain.Insert(0, p);
            chain.ForEach(p => p.SendAppearing());
        }

        private static string Name(ToolbarItem item) =>
            !string.IsNullOrEmpty(item.Text) ? item.Text : (item.IconImageSource as FileImageSource)?.File ?? "icon";

        private void Line(string line, Element element, List<string> row)
        {
            if (string.IsNullOrWhiteSpace(line))
                return;
            if (row != null) row.Add(line);
            else text.AppendLine(line);
        }

        private void Target(string name, Element element)
        {
            if (!string.IsNullOrWhiteSpace(name))
                targets.Add((name.Trim(), element, () => Tap(element)));
        }

        private void Input(string label, string value, Element element, List<string> row, Action<string> type)
        {
            inputs.Add(type);
            Line($"[{inputs.Count}: {label}] {value}", element, row);
        }

        private void Walk(Element element, List<string> row)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    var s = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(sp => sp.Text)) : label.Text;
                    Line(s, label, row);
                    Target(s, label);
                    return;
                case Button button:
                    Line($"[{button.Text}]{(button.IsEnabled ? string.Empty : " (disabled)")}", button, row);
                    Target(button.Text, button);
                    return;
                case Entry entry:
                    // Typing sets the whole text in one step and then raises Completed, so one
                    // command acts like typing plus the return key. On a device, Entry raises
                    // TextChanged as the text changes and raises Completed only when the return
                    // key is pressed.
                    Input(entry.Placeholder, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text, entry, row,
                        v => { entry.Text = v; entry.SendCompleted(); });
                    return;
                case SearchBar bar:
                    // The search button is pressed right after the text is set, while a device's
                    // SearchBar searches only when the user presses that button.
                    Input(bar.Placeholder, bar.Text, bar, row, v => { bar.Text = v; bar.OnSearchButtonPressed(); });
                    return;
                case Editor editor:
                    Input(editor.Placeholder, editor.Text, editor, row, v => editor.Text = v);
                    return;
                case Picker picker:
                    Input($"{picker.Title} ({string.Join(", ", picker.Items)})", picker.SelectedItem?.ToString(), picker, row,
                        v => picker.SelectedIndex = picker.Items.IndexOf(picker.Items.FirstOrDefault(i => Same(i, v))));
                    return;
                case Switch toggle:
                    Input("switch", toggle.IsToggled ? "on" : "off", toggle, row, v => toggle.IsToggled = Same(v, "on"));
                    return;
                case CheckBox box:
                    Input("check", box.IsChecked ? "on" : "off", box, row, v => box.IsChecked = Same(v, "on"));
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning) Line("(working...)", indicator, row);
                    return;
                case WebView web:
                    Line($"[web page: {WebFile(web)}]", web, row);
                    return;
                case Image image when image.GestureRecognizers.Count > 0 || (image.Parent as View)?.GestureRecognizers.Count > 0:
                    var file = (image.Source as FileImageSource)?.File ?? "image";
                    Line($"[{file}]", image, row);
                    Target(file, image);
                    return;
                case ImageButton imageButton:
                    Line($"[{imageButton.AutomationId}]{(imageButton.IsEnabled ? string.Empty : " (disabled)")}", imageButton, row);
                    Target(imageButton.AutomationId, imageButton);
                    return;
                case Layout tappable when tappable.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && !string.IsNullOrEmpty(tappable.AutomationId):
                    Line($"[{tappable.AutomationId}]", tappable, row);
                    Target(tappable.AutomationId, tappable);
                    return;
                case ListView list:
                    WalkList(list);
                    return;
                case TableView table:
                    WalkTable(table);
                    return;
                case ItemsView items:
                    WalkItems(items);
                    return;
            }
            foreach (var child in element.LogicalChildren.ToList())
                Walk(child, row);
        }

        private void Row(Element root, Action tap, Action<List<string>> walk)
        {
            var parts = new List<string>();
            var number = ++rowNumber;
            rows[root] = tap;
            targets.Add((number.ToString(), root, tap));
            walk(parts);
            text.AppendLine($"  {number}. {string.Join(" | ", parts)}");
        }

        private void Cell(Cell cell, Action tap)
        {
            Row(cell, tap, parts =>
            {
                switch (cell)
                {
                    case TextCell t: Line(t.Text, t, parts); Target(t.Text, t); Line(t.Detail, t, parts); break;
                    case SwitchCell sc: Line(sc.Text, sc, parts); Input("switch", sc.On ? "on" : "off", sc, parts, v => sc.On = Same(v, "on")); break;
                    case EntryCell ec: Line(ec.Label, ec, parts); Input(ec.Placeholder, ec.Text, ec, parts, v => ec.Text = v); break;
                    case ViewCell vc when vc.View != null: Walk(vc.View, parts); break;
                }
            });
        }

        /// <summary>A table (the settings pages): section titles, then each cell as a numbered row; a tap selects it as the table's renderer does.</summary>
        private void WalkTable(TableView table)
        {
            var model = ((ITableViewController)table).Model;
            for (var s = 0; s < table.Root.Count; s++)
            {
                Line($"- {table.Root[s].Title} -", table, null);
                for (var r = 0; r < table.Root[s].Count; r++)
                {
                    int si = s, ri = r;
                    var cell = table.Root[s][r];
                    cell.Parent = table;
                    if (cell is ViewCell vc && vc.View != null) vc.View.IsPlatformEnabled = true;
                    // A view cell whose content is hidden takes no height in the table, as on the phone.
                    if (cell is ViewCell hidden && hidden.View?.IsVisible == false) continue;
                    Cell(cell, () => { if (cell.IsEnabled) model.RowSelected(si, ri); });
                }
            }
        }

        private void WalkList(ListView list)
        {
            var items = list.TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (var i = 0; i < items.Count; i++)
                {
                    var index = i;
                    var cell = items[i];
                    Cell(cell, () => list.NotifyRowTapped(index, cell));
                }
                return;
            }
            for (var g = 0; g < items.Count; g++)
            {
                var group = ((ITemplatedItemsList<Cell>)items).GetGroup(g);
                if (group.HeaderContent is TextCell header) Line($"- {header.Text} -", header, null);
                else if (group.HeaderContent is ViewCell headerCell && headerCell.View != null) Walk(headerCell.View, null);
                for (var i = 0; i < group.Count; i++)
                {
                    int gi = g, ii = i;
                    var cell = group[i];
                    Cell(cell, () => list.NotifyRowTapped(gi, ii, cell));
                }
            }
        }

        private void WalkItems(ItemsView view)
        {
            // Unlike a CollectionView on a device, which creates views only for items in sight and
            // recycles them, every item here gets its own view. That view is kept per item for as
            // long as the ItemsView lives, so text typed into it survives redraws.
            var cache = itemViews.GetOrCreateValue(view);
            var any = false;
            foreach (var item in view.ItemsSource ?? Array.Empty<object>())
            {
                any = true;
                if (!cache.TryGetValue(item, out var content))
                {
                    var template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, view) : view.ItemTemplate;
                    content = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    content.Parent = view;
                    content.BindingContext = item;
                    cache[item] = content;
                }
                var selectable = view as SelectableItemsView;
                // The tap sets SelectedItem even when SelectionMode is None. A device's
                // CollectionView selects nothing in that mode.
                Row(content, () => { if (selectable != null) selectable.SelectedItem = item; }, parts => Walk(content, parts));
            }
            if (!any && view.EmptyView is string empty)
                Line(empty, view, null);
            else if (!any && view.EmptyView is View emptyView)
                Walk(emptyView, null);
        }

        private string WebFile(WebView web)
        {
            // Nothing is rendered or fetched. HTML is written to a file, and a URL source becomes
            // only a meta refresh to that address followed by the address itself.
            var html = web.Source is HtmlWebViewSource h ? h.Html
                : web.Source is UrlWebViewSource u ? $"<meta http-equiv=\"refresh\" content=\"0; url={u.Url}\">{u.Url}" : null;
            if (html == null)
                return "empty";
            if (!webFiles.TryGetValue(web, out var path))
            {
                Directory.CreateDirectory(Path.Combine(deviceDir, "screen"));
                // The file number is one more than the count of files already in the folder. With
                // two files present, the next view gets webview-3.html, and it keeps that path for
                // its lifetime.
                path = Path.Combine(deviceDir, "screen", $"webview-{Directory.GetFiles(Path.Combine(deviceDir, "screen")).Length + 1}.html");
                webFiles.Add(web, path);
            }
            if (!File.Exists(path) || File.ReadAllText(path) != html)
                File.WriteAllText(path, html);
            return web.Source is UrlWebViewSource url ? $"{path} ({url.Url})" : path;
        }

        /// <summary>The finger: the first tappable thing at or above the element is tapped (button, gesture, list row).</summary>
        private void Tap(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !v.IsEnabled)
                    return;
                if (e is Button button)
                {
                    button.SendClicked();
                    return;
                }
                if (e is ImageButton imageButton)
                {
                    imageButton.SendClicked();
                    return;
                }
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is var taps && taps.Count > 0)
                {
                    taps.ForEach(t => t.SendTapped(view));
                    return;
                }
                if (rows.TryGetValue(e, out var row))
                {
                    row();
                    return;
                }
            }
        }

        private static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>Taps the thing whose text is the given one (then the first that contains it); false when none is on screen.</summary>
        public bool TapText(string what)
        {
            // A text on the page (e.g. an open popup's) before a toolbar item of the same text.
            var hit = targets.FirstOrDefault(t => Same(t.Text, what) && !(t.Element is ToolbarItem));
            if (hit.Tap == null)
                hit = targets.FirstOrDefault(t => Same(t.Text, what));
            if (hit.Tap == null)
                hit = targets.FirstOrDefault(t => t.Text.IndexOf(what, StringComparison.OrdinalIgnoreCase) >= 0);
            hit.Tap?.Invoke();
            return hit.Tap != null;
        }

        /// <summary>
        /// The field's IsEnabled is not checked here, so a disabled Entry, switch or picker still
        /// takes a value. On a device it cannot be focused or changed.
        /// </summary>
        public bool Type(int field, string value)
        {
            if (field < 1 || field > inputs.Count)
                return false;
            inputs[field - 1](value);
            return true;
        }
    }
}
