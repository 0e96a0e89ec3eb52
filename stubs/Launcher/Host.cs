// The launcher's core: runs the app as Android would, renders the current page as text and carries out the user's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Firebase.Iid;
using Firebase.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;
using ListView = Xamarin.Forms.ListView;
using Switch = Xamarin.Forms.Switch;

namespace Launcher
{
    public class Host
    {
        readonly MainLoop loop = MainLoop.Instance;
        readonly StringBuilder output = new StringBuilder();
        readonly List<object> dialogs = new List<object>();
        readonly List<(string Kind, object Target, Element Element)> items = new List<(string, object, Element)>();
        readonly Dictionary<Element, string> names = new Dictionary<Element, string>();
        List<Page> shown = new List<Page>();
        string shownKey;
        Assembly droid;
        Type launcherActivity;

        public bool Quit { get; private set; }
        public Page CurrentPage => Pages().LastOrDefault();

        // Starts the app as Android does: the [Application] class, then the MainLauncher activity. HOME becomes the app's data folder.
        public string Start(Assembly droidAssembly, string dataFolder = null)
        {
            droid = droidAssembly;
            dataFolder ??= Environment.GetEnvironmentVariable("MYIXMERIO_DATA")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "MyIxmeRio");
            Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(dataFolder));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            output.Clear();
            Exit();
            Quit = false;
            dialogs.Clear();
            ActivityThread.Foreground = true;
            loop.Reset(true);
            loop.Thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(loop);
            loop.Crashed = e => Print("[crash] " + string.Join("\n", e.ToString().Split('\n').Take(12)));
            ActivityThread.Log = Print;
            ActivityThread.External = OnExternalIntent;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => dialogs.Add(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => dialogs.Add(args));
            var types = droid.GetTypes();
            var appType = types.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Android.App.Application);
            launcherActivity = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException(droid.GetName().Name + " has no activity with MainLauncher = true");
            loop.Run(() => ((Android.App.Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer)).OnCreate());
            if (FirebaseInstanceId.Instance.MakeToken())
                foreach (var type in types.Where(t => typeof(FirebaseInstanceIdService).IsAssignableFrom(t) && !t.IsAbstract))
                    loop.Run(((FirebaseInstanceIdService)Activator.CreateInstance(type)).OnTokenRefresh);
            Launch(new Dictionary<string, string>());
            Settle();
            return Flush() + Render();
        }

        // Runs one command of the user and returns what it printed followed by the screen.
        public string Run(string command)
        {
            loop.Thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(loop);
            var parts = command.Trim().Split(' ', 2);
            var verb = parts[0].ToLowerInvariant();
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (verb)
                {
                    case "":
                    case "show": break;
                    case "type": Type(rest); break;
                    case "tap": Tap(rest); break;
                    case "answer": Answer(rest); break;
                    case "back": Back(); break;
                    case "sleep": Sleep(); break;
                    case "resume": Resume(); break;
                    case "net": Xamarin.Essentials.Connectivity.NetworkAccess = rest == "off" ? Xamarin.Essentials.NetworkAccess.None : Xamarin.Essentials.NetworkAccess.Internet; break;
                    case "push": Push(rest); break;
                    case "open": Open(ParseData(rest, out _)); break;
                    case "scan": Scan(rest); break;
                    case "finger": Finger(rest); break;
                    case "wait": Pump(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture))); break;
                    case "quit": Exit(); return Flush();
                    default: throw new InvalidOperationException("commands: show, type <i|name> <text|stepper value>, tap <i|name>, answer <yes|no|i|text>, back, sleep, resume, net off|on, push k=v…|{json}, open k=v…, scan <text>, finger enrol|touch|wrong, wait <s>, quit");
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is JsonException)
            {
                Print("! " + e.Message);
            }
            Settle();
            return Flush() + Render();
        }

        // Lets the main thread run for a while; returns the screen when the page or a dialog changed, else what was printed.
        public string Poll(int milliseconds = 50)
        {
            Pump(TimeSpan.FromMilliseconds(milliseconds));
            return Key() != shownKey ? Flush() + Render() : Flush();
        }

        public string Render()
        {
            items.Clear();
            names.Clear();
            shownKey = Key();
            var sb = new StringBuilder();
            var pages = Pages();
            if (ActivityThread.Top == null)
                return "== (app closed: open to start it)\n";
            if (pages.Count == 0)
                return "== " + ActivityThread.Top.GetType().Name + " (no page)\n";
            var page = pages.Last();
            foreach (var p in pages)
                for (var t = p.GetType(); t != typeof(Page) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(p) is Element e && !names.ContainsKey(e))
                            names[e] = f.Name;
            sb.Append("== ").Append(page.GetType().Name).Append(string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"")
                .Append(ActivityThread.Foreground ? "" : " (in background)").Append('\n');
            var main = Application.Current.MainPage;
            if (main.Navigation.ModalStack.Count > 0)
                sb.Append("   modal over ").Append(Pages(main).Last().GetType().Name).Append('\n');
            foreach (var nav in pages.OfType<NavigationPage>().Where(n => n.Navigation.NavigationStack.Count > 1))
                sb.Append("   back stack: ").Append(string.Join(" > ", nav.Navigation.NavigationStack.Select(p => p.GetType().Name))).Append('\n');
            foreach (var tabs in pages.OfType<TabbedPage>())
                foreach (var child in tabs.Children)
                    Item(sb, "tab", child, child, "\"" + child.Title + "\"" + (child == tabs.CurrentPage ? " (shown)" : ""));
            foreach (var p in pages)
                foreach (var tool in p.ToolbarItems)
                    Item(sb, "menu", tool, null, "\"" + tool.Text + "\"");
            Walk(sb, page, false);
            foreach (var dialog in dialogs)
            {
                if (dialog is AlertArguments a)
                    sb.Append("alert: ").Append(a.Title).Append(" | ").Append(a.Message)
                        .Append(a.Accept == null ? " | answer: " + a.Cancel : " | answer yes: " + a.Accept + " | answer no: " + a.Cancel).Append('\n');
                else if (dialog is ActionSheetArguments s)
                    sb.Append("action sheet: ").Append(s.Title).Append(string.Concat(SheetOptions(s).Select((o, i) => " | " + i + ": " + o)))
                        .Append(s.Cancel == null ? "" : " | answer no: " + s.Cancel).Append('\n');
            }
            if (Plugin.Fingerprint.CrossFingerprint.Waiting)
                sb.Append("fingerprint sensor: waiting for a finger (finger touch|wrong)\n");
            var clip = (ClipboardManager)Android.App.Application.Context?.GetSystemService(Context.ClipboardService);
            if (clip?.PrimaryClip != null)
                sb.Append("clipboard: ").Append(clip.PrimaryClip.GetItemAt(0).Text).Append('\n');
            return sb.ToString();
        }

        void Walk(StringBuilder sb, Element element, bool inTappable)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var tappable = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            switch (element)
            {
                case InputView input:
                    var text = input.Text ?? "";
                    var placeholder = (input as Entry)?.Placeholder ?? (input as SearchBar)?.Placeholder ?? (input as Editor)?.Placeholder;
                    Item(sb, "entry", input, input, "\"" + ((input as Entry)?.IsPassword == true ? new string('*', text.Length) : text) + "\"" + (string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")"));
                    return;
                case Button button:
                    Item(sb, "button", button, button, "\"" + button.Text + "\"");
                    return;
                case ImageButton imageButton:
                    Item(sb, "button", imageButton, imageButton, Describe(imageButton.Source));
                    return;
                case Switch toggle:
                    Item(sb, "switch", toggle, toggle, toggle.IsToggled ? "on" : "off");
                    return;
                case Stepper stepper:
                    Item(sb, "stepper", stepper, stepper, stepper.Value.ToString(CultureInfo.InvariantCulture) + " (" + stepper.Minimum + "-" + stepper.Maximum + ")");
                    return;
                case ListView list:
                    Rows(sb, list);
                    return;
                case Label label when !tappable:
                    var labelText = label.FormattedText?.ToString() ?? label.Text;
                    if (!inTappable && !string.IsNullOrWhiteSpace(labelText))
                        sb.Append("   ").Append(names.TryGetValue(label, out var name) ? name + ": " : "").Append(labelText.Replace("\n", " ")).Append('\n');
                    return;
                case ActivityIndicator spinner:
                    if (spinner.IsRunning)
                        sb.Append("   (busy)\n");
                    return;
                case ProgressBar progress:
                    sb.Append("   progress ").Append(progress.Progress.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
                    return;
            }
            if (tappable)
                Item(sb, "tap", element, element, Describe(element));
            foreach (var child in ((IElementController)element).LogicalChildren.ToArray())
                Walk(sb, child, inTappable || tappable);
        }

        void Rows(StringBuilder sb, ListView list)
        {
            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int g = 0; g < rows.Count; g++)
            {
                if (!list.IsGroupingEnabled)
                {
                    Item(sb, "row", (g, -1), list, Describe(rows[g]));
                    continue;
                }
                if (rows[g] is ViewCell header && header.View != null)
                    Walk(sb, header.View, false);
                else
                    sb.Append("   ").Append(Describe(rows[g])).Append('\n');
                var group = rows.GetGroup(g);
                for (int i = 0; i < group.Count; i++)
                    Item(sb, "row", (g, i), list, Describe(group[i]));
            }
        }

        void Item(StringBuilder sb, string kind, object target, Element element, string text)
        {
            var name = element != null && names.TryGetValue(element, out var n) ? " " + n : "";
            var disabled = element is VisualElement v && !v.IsEnabled ? " (disabled)" : "";
            sb.Append("[").Append(items.Count).Append("] ").Append(kind).Append(name).Append(": ").Append(text).Append(disabled).Append('\n');
            items.Add((kind, target, element));
        }

        // The text a tappable element shows: the labels, entries and images inside it.
        static string Describe(object element)
        {
            switch (element)
            {
                case Label label: return label.FormattedText?.ToString() ?? label.Text;
                case TextCell cell: return cell.Text + (string.IsNullOrEmpty(cell.Detail) ? "" : " / " + cell.Detail);
                case ViewCell cell: return Describe(cell.View);
                case Image image: return Describe(image.Source);
                case FileImageSource file: return "(" + file.File + ")";
                case ImageSource _: return "(image)";
                case VisualElement visual when !visual.IsVisible: return null;
                case Element parent:
                    return string.Join(" | ", ((IElementController)parent).LogicalChildren.Select(Describe).Where(s => !string.IsNullOrWhiteSpace(s)));
                default: return null;
            }
        }

        (string Kind, object Target, Element Element) Find(string target)
        {
            if (!ActivityThread.Foreground)
                throw new InvalidOperationException("the app is in the background: resume returns to it");
            Render();
            if (int.TryParse(target, out var index))
                return index >= 0 && index < items.Count ? items[index] : throw new InvalidOperationException("no element " + index + " on screen");
            var found = items.FirstOrDefault(i => i.Element != null && names.TryGetValue(i.Element, out var n) && n == target);
            if (found.Kind != null)
                return found;
            var element = names.FirstOrDefault(p => p.Value == target).Key ?? throw new InvalidOperationException("no element named " + target);
            for (var e = element; e != null; e = e.Parent)
            {
                found = items.FirstOrDefault(i => i.Element == e && i.Kind == "tap");
                if (found.Kind != null)
                    return found;
            }
            throw new InvalidOperationException(target + " is not on screen or cannot be used");
        }

        void Type(string args)
        {
            var parts = args.Split(' ', 2);
            var item = Find(parts[0]);
            if (item.Element is Stepper stepper)
            {
                loop.Run(() => stepper.Value = double.Parse(parts.Length > 1 ? parts[1] : "", CultureInfo.InvariantCulture));
                return;
            }
            if (!(item.Element is InputView input) || !input.IsEnabled || input.IsReadOnly)
                throw new InvalidOperationException(parts[0] + " is not an entry that takes text");
            var text = parts.Length > 1 ? parts[1] : "";
            loop.Run(() => input.Text = text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text);
        }

        void Tap(string target)
        {
            var item = Find(target);
            if (item.Element is VisualElement visual && (!visual.IsEnabled || visual.InputTransparent))
                throw new InvalidOperationException(target + " is disabled");
            loop.Run(() =>
            {
                switch (item.Target)
                {
                    case Button button: button.SendClicked(); break;
                    case ImageButton imageButton: imageButton.SendClicked(); break;
                    case Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                    case Page tab: ((TabbedPage)tab.Parent).CurrentPage = tab; break;
                    case ToolbarItem tool: ((IMenuItemController)tool).Activate(); break;
                    case ValueTuple<int, int> row:
                        var list = (ListView)item.Element;
                        var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                        if (row.Item2 < 0)
                            list.NotifyRowTapped(row.Item1, rows[row.Item1]);
                        else
                            list.NotifyRowTapped(row.Item1, row.Item2, rows.GetGroup(row.Item1)[row.Item2]);
                        break;
                    case View view:
                        foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToArray())
                            tap.SendTapped(view);
                        break;
                }
            });
        }

        static List<string> SheetOptions(ActionSheetArguments sheet) =>
            new[] { sheet.Destruction }.Concat(sheet.Buttons ?? new string[0]).Where(b => b != null).ToList();

        void Answer(string answer)
        {
            var dialog = dialogs.LastOrDefault() ?? throw new InvalidOperationException("no alert or action sheet to answer");
            bool Is(string word, string text) => string.Equals(answer, word, StringComparison.OrdinalIgnoreCase) || string.Equals(answer, text, StringComparison.OrdinalIgnoreCase);
            if (dialog is AlertArguments alert)
            {
                bool result = alert.Accept != null && (Is("yes", alert.Accept) || answer == "0");
                if (!result && alert.Accept != null && !Is("no", alert.Cancel) && answer != "1")
                    throw new InvalidOperationException("answer yes or no");
                dialogs.Remove(dialog);
                loop.Run(() => alert.SetResult(result));
                return;
            }
            var sheet = (ActionSheetArguments)dialog;
            var options = SheetOptions(sheet);
            var choice = Is("no", sheet.Cancel) ? sheet.Cancel
                : int.TryParse(answer, out var i) && i >= 0 && i < options.Count ? options[i]
                : options.FirstOrDefault(o => string.Equals(o, answer, StringComparison.OrdinalIgnoreCase)) ?? throw new InvalidOperationException("answer one of the listed options or no");
            dialogs.Remove(dialog);
            loop.Run(() => sheet.SetResult(choice));
        }

        void Back()
        {
            var dialog = dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialogs.Remove(dialog);
                loop.Run(() => { if (dialog is AlertArguments a) a.SetResult(false); else ((ActionSheetArguments)dialog).SetResult(((ActionSheetArguments)dialog).Cancel); });
                return;
            }
            var top = ActivityThread.Top ?? throw new InvalidOperationException("the app is closed");
            if (!ActivityThread.Foreground)
                throw new InvalidOperationException("the app is in the background: resume returns to it");
            loop.Run(top.OnBackPressed);
        }

        void Sleep()
        {
            ActivityThread.Foreground = false;
            loop.Run(() => ActivityThread.Top?.MoveTo(Activity.State.Stopped));
        }

        void Resume()
        {
            if (ActivityThread.Top == null)
                throw new InvalidOperationException("the app is closed: open starts it");
            ActivityThread.Foreground = true;
            loop.Run(() => ActivityThread.Top.MoveTo(Activity.State.Resumed));
        }

        void Exit()
        {
            loop.Run(() =>
            {
                foreach (var activity in ActivityThread.Stack.ToArray().Reverse())
                    ActivityThread.Finish(activity);
            });
            Quit = true;
        }

        // A tapped notification: the app's task starts anew from the launcher activity, with the notification's data as extras.
        void Open(Dictionary<string, string> extras)
        {
            Exit();
            Quit = false;
            dialogs.Clear();
            loop.Reset(false);
            ActivityThread.Foreground = true;
            Launch(extras);
        }

        void Launch(Dictionary<string, string> extras)
        {
            var intent = new Intent(Android.App.Application.Context, launcherActivity).SetAction(Intent.ActionMain).AddCategory("android.intent.category.LAUNCHER");
            foreach (var pair in extras)
                intent.PutExtra(pair.Key, pair.Value);
            loop.Run(() => Android.App.Application.Context.StartActivity(intent));
        }

        // A message from Firebase: the app's messaging service gets it on a background thread, as on Android.
        void Push(string text)
        {
            var type = droid.GetTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException("the app has no Firebase messaging service");
            var data = ParseData(text, out var notification);
            notification.TryGetValue("title", out var title);
            notification.TryGetValue("body", out var body);
            Print("[push] " + title + (title == null ? "" : ": ") + body);
            var service = (FirebaseMessagingService)Activator.CreateInstance(type);
            var message = new RemoteMessage(data, title, body);
            try
            {
                Task.Run(() => service.OnMessageReceived(message)).Wait();
            }
            catch (AggregateException e)
            {
                loop.Crashed(e.InnerException);
            }
        }

        void Scan(string text)
        {
            if (!(CurrentPage is ZXing.Net.Mobile.Forms.ZXingScannerPage scanner))
                throw new InvalidOperationException("no scanner on screen");
            loop.Run(() => scanner.Scan(text));
        }

        void Finger(string what)
        {
            if (what == "enrol" || what == "enroll")
                Plugin.Fingerprint.CrossFingerprint.Enrolled = true;
            else if (what == "touch" || what == "wrong")
                loop.Run(() => Plugin.Fingerprint.CrossFingerprint.Touch(what == "touch"));
            else
                throw new InvalidOperationException("finger enrol|touch|wrong");
        }

        // Another app's screen (or the home screen) comes to the front: the app goes to the background until resume.
        void OnExternalIntent(Intent intent)
        {
            Print("[intent] " + intent + " (the app goes to the background: resume returns to it)");
            loop.Enqueue(Sleep);
        }

        // k=v pairs (title and body make the notification), or FCM's JSON {"data":{…},"notification":{"title":…,"body":…}}, or a flat JSON object.
        static Dictionary<string, string> ParseData(string text, out Dictionary<string, string> notification)
        {
            var data = new Dictionary<string, string>();
            notification = new Dictionary<string, string>();
            if (!text.StartsWith("{"))
            {
                foreach (var pair in text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
                    (pair[0] == "title" || pair[0] == "body" ? notification : data)[pair[0]] = pair.Length > 1 ? pair[1] : "";
                return data;
            }
            var root = JsonDocument.Parse(text).RootElement;
            void Read(JsonElement part, Dictionary<string, string> into)
            {
                if (part.ValueKind == JsonValueKind.Object)
                    foreach (var p in part.EnumerateObject())
                        into[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
            }
            Read(root.TryGetProperty("data", out var d) ? d : root, data);
            if (root.TryGetProperty("notification", out var n))
                Read(n, notification);
            return data;
        }

        // Lets queued work run until nothing has happened for a moment (longer while a handler still awaits something).
        void Settle()
        {
            var start = DateTime.UtcNow;
            var last = start;
            while (true)
            {
                Sync();
                var now = DateTime.UtcNow;
                var waiting = dialogs.Count > 0 || Plugin.Fingerprint.CrossFingerprint.Waiting;
                var quiet = loop.Busy && !waiting ? TimeSpan.FromSeconds(2) : TimeSpan.FromMilliseconds(150);
                if (now - last >= quiet || now - start >= TimeSpan.FromSeconds(30))
                    break;
                if (loop.RunOne(now + TimeSpan.FromMilliseconds(20)))
                    last = DateTime.UtcNow;
            }
        }

        void Pump(TimeSpan time)
        {
            var end = DateTime.UtcNow + time;
            do
            {
                loop.RunOne(end);
                Sync();
            }
            while (DateTime.UtcNow < end);
        }

        // What a renderer does when the shown page changes: the pages get IsPlatformEnabled and their Appearing/Disappearing.
        void Sync()
        {
            if (!ActivityThread.Foreground)
                return;
            var pages = Pages();
            foreach (var page in pages)
                page.IsPlatformEnabled = true;
            if (pages.SequenceEqual(shown))
                return;
            var gone = shown.Except(pages).Reverse().ToList();
            var come = pages.Except(shown).ToList();
            shown = pages;
            loop.Run(() =>
            {
                foreach (var page in gone)
                    page.SendDisappearing();
                foreach (var page in come)
                    page.SendAppearing();
            });
        }

        List<Page> Pages()
        {
            var main = ActivityThread.Top is Xamarin.Forms.Platform.Android.FormsAppCompatActivity ? Application.Current?.MainPage : null;
            return main == null ? new List<Page>() : Pages(main.Navigation.ModalStack.LastOrDefault() ?? main);
        }

        static List<Page> Pages(Page page)
        {
            var pages = new List<Page>();
            for (var p = page; p != null; p = p is FlyoutPage flyout ? flyout.Detail : (p as IPageContainer<Page>)?.CurrentPage)
                pages.Add(p);
            return pages;
        }

        string Key() => string.Join(",", Pages().Select(p => p.GetHashCode())) + "/" + dialogs.Count + "/" + ActivityThread.Foreground + "/" + ActivityThread.Top?.GetHashCode();

        void Print(string line) => output.Append(line).Append('\n');

        string Flush()
        {
            var text = output.ToString();
            output.Clear();
            return text;
        }
    }
}
