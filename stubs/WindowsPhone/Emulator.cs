// Stand-in of the phone device and its Start screen: starts an app at its start page and takes a user's
// actions, printing the screen after each once the app is idle. Its UI thread is the thread that calls Do.
using System.Collections.Concurrent;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace Microsoft.Phone.Emulation
{
    public class Emulator
    {
        private readonly Func<Application> createApp;
        private readonly string startPage;
        private readonly UiThread ui = new UiThread();
        private Application app;
        private string ended;

        public Emulator(Func<Application> createApp, string startPage)
        {
            this.createApp = createApp;
            this.startPage = startPage;
        }

        private PhoneApplicationPage Page => (PhoneApplicationPage)app.Frame.Content;

        /// <summary>Carries out one action, waits until the app is idle, and returns the screen.</summary>
        public string Do(string action)
        {
            var words = action.Trim().Split(' ', 3);
            var argument = words.Length > 1 ? words[1] : null;
            var text = words.Length > 2 ? words[2] : "";
            switch (words[0])
            {
                case "start": Run(() => Start(startPage)); break;
                case "open": Run(() => Start(ShellTile.ActiveTiles.ElementAt(int.Parse(argument) - 1).NavigationUri.OriginalString)); break;
                case "tiles": break;
                case "back" when WebBrowserTask.Open != null: WebBrowserTask.Open = null; Run(PhoneApplicationService.Current.Activate); break;
                case "back" when Front() != null && app.Frame.CanGoBack: Run(app.Frame.GoBack); break;
                case "back":
                case "quit": Run(() => { PhoneApplicationService.Current.Close(); app = null; }); break;
                case "type":
                    var box = (TextBox)Front().FindName(argument);
                    Run(() => { box.Text = text; box.RaiseKeyUp(); });
                    break;
                case "pick":
                    var list = (ItemsControl)Front().FindName(argument);
                    var item = list.Shown.First(i => list.Display(i) == text);
                    Run(() => list.SelectedItem = item);
                    break;
                case "tap" when Front().FindName(argument) is Button button:
                    if (button.IsEnabled) Run(button.RaiseClick);
                    break;
                case "tap":
                    var bar = Page.ApplicationBar ?? new ApplicationBar();
                    var barItem = bar.Buttons.Cast<ApplicationBarMenuItem>().Concat(bar.MenuItems.Cast<ApplicationBarMenuItem>())
                                     .FirstOrDefault(b => b.Text == argument) ?? throw new ArgumentException("no button " + argument);
                    if (barItem.IsEnabled) Run(barItem.RaiseClick);
                    break;
                default: throw new ArgumentException("unknown action: " + words[0]);
            }
            return Screen(words[0] == "tiles");
        }

        /// <summary>The console loop: one action a line until the input ends.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            output.Write(Do("start"));
            for (var line = input.ReadLine(); line != null; line = input.ReadLine())
            {
                if (line.Trim() == "") continue;
                output.WriteLine("> " + line);
                try { output.Write(Do(line)); }
                catch (Exception e) { output.WriteLine(e.Message); }
            }
        }

        private PhoneApplicationPage Front() => app != null && WebBrowserTask.Open == null ? Page : throw new InvalidOperationException("the app is not in front");

        private void Start(string page)
        {
            WebBrowserTask.Open = null;
            app = createApp();
            PhoneApplicationService.Current.Launch();
            app.Frame.Navigate(new Uri(page, UriKind.Relative));
        }

        /// <summary>Runs the action on the UI thread, then the completions posted to it until no call is pending.</summary>
        private void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                Guard(action);
                while (ui.Pending > 0 || ui.Queue.Count > 0)
                    if (ui.Queue.TryTake(out var work, 100) && app != null) Guard(() => work.Callback(work.State));
            }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        /// <summary>An exception out of the app's handlers goes to Application.UnhandledException; unhandled, it ends the app.</summary>
        private void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) when (app != null)
            {
                if (app.Handle(e)) return;
                ended = "the app ended: " + e.GetBaseException().Message;
                app = null;
            }
        }

        private string Screen(bool startScreen)
        {
            var screen = new StringBuilder();
            if (ended != null) screen.AppendLine(ended);
            ended = null;
            if (WebBrowserTask.Open != null) screen.AppendLine("browser: " + WebBrowserTask.Open);
            else if (app == null || startScreen)
            {
                screen.AppendLine("Start screen, pinned tiles:");
                var tiles = ShellTile.ActiveTiles.ToList();
                for (var i = 0; i < tiles.Count; i++)
                    screen.AppendLine($"  tile {i + 1}: {tiles[i].NavigationUri} image {tiles[i].Data.BackgroundImage}");
            }
            else
            {
                screen.AppendLine("--- " + Page.GetType().Name + " ---");
                Print(Page, screen);
                var bar = Page.ApplicationBar;
                if (bar != null)
                    screen.AppendLine("app bar: " + string.Join(" ", bar.Buttons.Cast<ApplicationBarMenuItem>().Select(Show))
                                      + " | menu: " + string.Join(" ", bar.MenuItems.Cast<ApplicationBarMenuItem>().Select(Show)));
            }
            MessageBox.Shown.ForEach(m => screen.AppendLine("message: " + m));
            MessageBox.Shown.Clear();
            return screen.ToString();
        }

        private static string Show(ApplicationBarMenuItem item) => "[" + item.Text + (item.IsEnabled ? "" : " (disabled)") + "]";

        private static void Print(object element, StringBuilder screen)
        {
            if (element is UIElement shown && shown.Visibility == Visibility.Collapsed) return;
            switch (element)
            {
                case string text: screen.AppendLine(text); break;
                case TextBlock block when !string.IsNullOrEmpty(block.Text): screen.AppendLine(block.Text); break;
                case TextBox box: screen.AppendLine($"{box.Name}: [{box.Text}]"); break;
                case Button button: screen.AppendLine($"button {button.Name}{(button.IsEnabled ? "" : " (disabled)")}:"); break;
                case ItemsControl list:
                    screen.AppendLine(list.Name + ":");
                    foreach (var item in list.Shown)
                        screen.AppendLine((Equals(item, list.SelectedItem) ? "  * " : "  - ") + list.Display(item));
                    break;
            }
            if (element is FrameworkElement parent)
                foreach (var child in parent.LogicalChildren) Print(child, screen);
        }

        /// <summary>
        /// Posted work runs only while Run drains the queue on the calling thread, unlike the
        /// phone's dispatcher, which keeps running posted work on its own UI thread.
        /// </summary>
        private class UiThread : SynchronizationContext
        {
            internal readonly BlockingCollection<(SendOrPostCallback Callback, object State)> Queue = new();
            private int pending;

            internal int Pending => Volatile.Read(ref pending);

            public override void Post(SendOrPostCallback d, object state) => Queue.Add((d, state));

            public override void OperationStarted() => Interlocked.Increment(ref pending);

            public override void OperationCompleted() => Interlocked.Decrement(ref pending);
        }
    }
}
