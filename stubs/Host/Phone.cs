// Stand-in for the phone (the Android system around the app): starts 006's MainActivity on one UI thread,
// drives its lifecycle, shows Xamarin.Forms' alerts, action sheets and prompts as a platform does, and
// passes the user's commands (tap, type, answer, back, app link) to the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using QUALARA.Mobile.App.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;

namespace Host
{
    /// <summary>
    /// Runs the app's activity on a background thread with a prepared main looper, and reaches that
    /// thread only through OnUi. OnUi posts work to the looper and blocks until it ends, printing
    /// any exception and returning default. Alerts, action sheets and prompts are caught from
    /// MessagingCenter into a dialog list instead of being shown natively, and tap, type and back
    /// answer the newest dialog before touching the screen. Lifecycle commands call Instrumentation
    /// directly. After each command, Settle redraws the screen as text every 200 ms until five
    /// unchanged draws without "(working...)" or 300 tries, and prints it only if it changed.
    /// </summary>
    public sealed class Phone
    {
        private sealed class Dialog
        {
            public string Text;
            public string[] Buttons;
            public Action<string> Answer;
            public string Typed;
        }

        private readonly TextWriter output;
        private readonly Screen screen;
        private readonly List<Dialog> dialogs = new List<Dialog>();
        private MainActivity activity;
        private string last = string.Empty;

        public Phone(TextWriter output, string deviceDir)
        {
            this.output = output;
            screen = new Screen(deviceDir);
        }

        /// <summary>The screen as last drawn.</summary>
        public string Shown => last;

        /// <summary>Starts the UI thread and the activity (OnCreate, OnStart, OnResume), and waits until the screen settles.</summary>
        public void Start()
        {
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                Looper.PrepareMainLooper();
                ready.Set();
                while (true)
                {
                    // Where Android would end the process on an uncaught exception on the main
                    // thread, this loop prints the exception and re-enters Looper.Loop, so the app
                    // keeps running.
                    try
                    {
                        Looper.Loop();
                        return;
                    }
                    catch (Exception ex)
                    {
                        output.WriteLine($"[app exception] {ex}");
                    }
                }
            }) { IsBackground = true, Name = "main" };
            ui.Start();
            ready.Wait();
            OnUi(() =>
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, a) => dialogs.Add(new Dialog
                {
                    Text = $"{a.Title}\n| {a.Message}",
                    Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToArray(),
                    Answer = b => a.SetResult(b == a.Accept)
                }));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, a) => dialogs.Add(new Dialog
                {
                    Text = a.Title,
                    Buttons = (a.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { a.Destruction, a.Cancel }).Where(b => b != null).ToArray(),
                    Answer = a.SetResult
                }));
                MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, a) =>
                {
                    var d = new Dialog { Text = $"{a.Title}\n| {a.Message} ({a.Placeholder})", Buttons = new[] { a.Accept, a.Cancel }, Typed = a.InitialValue ?? string.Empty };
                    d.Answer = b => a.SetResult(b == a.Accept ? d.Typed : null);
                    dialogs.Add(d);
                });
                activity = new MainActivity();
                Instrumentation.CallActivityOnCreate(activity, null);
                Instrumentation.CallActivityOnStart(activity);
                Instrumentation.CallActivityOnResume(activity);
            });
            Settle();
        }

        /// <summary>Runs one command; false after quit.</summary>
        public bool Run(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            var rest = words.Length > 1 ? words[1] : string.Empty;
            string answer = null;
            switch (words[0].ToLowerInvariant())
            {
                case "quit":
                    OnUi(() =>
                    {
                        Instrumentation.CallActivityOnPause(activity);
                        Instrumentation.CallActivityOnStop(activity);
                        Instrumentation.CallActivityOnDestroy(activity);
                    });
                    output.WriteLine("[host] app closed");
                    return false;
                case "home":
                    OnUi(() => { Instrumentation.CallActivityOnPause(activity); Instrumentation.CallActivityOnStop(activity); });
                    break;
                case "open":
                    OnUi(() => { Instrumentation.CallActivityOnStart(activity); Instrumentation.CallActivityOnResume(activity); });
                    break;
                case "back":
                    answer = OnUi(() =>
                    {
                        if (dialogs.Count > 0)
                            return Answer(dialogs.Last().Buttons.Last());
                        // As the platform's back handling: the top modal page, else the main page; unhandled on the first page, the app closes.
                        var app = Application.Current;
                        var modal = app.MainPage.Navigation.ModalStack.LastOrDefault();
                        if (modal != null && !modal.SendBackButtonPressed())
                            modal.Navigation.PopModalAsync();
                        return modal != null || app.MainPage.SendBackButtonPressed() ? null : "closed";
                    });
                    if (answer == "closed")
                        return Run("quit");
                    break;
                case "link":
                    OnUi(() => Instrumentation.CallActivityOnNewIntent(activity,
                        new Android.Content.Intent(Android.Content.Intent.ActionView).SetData(Android.Net.Uri.Parse(rest))));
                    break;
                case "tap":
                    answer = OnUi(() => dialogs.Count > 0 ? Answer(rest) : screen.TapText(rest) ? null : $"nothing to tap: {rest}");
                    break;
                case "type":
                    answer = OnUi(() =>
                    {
                        if (dialogs.Count > 0 && dialogs.Last().Typed != null)
                        {
                            dialogs.Last().Typed = rest;
                            return null;
                        }
                        var parts = rest.Split(' ', 2);
                        return int.TryParse(parts[0], out var field) && screen.Type(field, parts.Length > 1 ? parts[1] : string.Empty) ? null : $"no field {parts[0]}";
                    });
                    break;
                case "show":
                    last = string.Empty;
                    break;
                default:
                    answer = int.TryParse(words[0], out _) ? OnUi(() => screen.TapText(words[0]) ? null : $"no row {words[0]}") : $"unknown command: {words[0]}";
                    break;
            }
            if (answer != null)
                output.WriteLine($"[host] {answer}");
            Settle();
            return true;
        }

        private string Answer(string button)
        {
            var dialog = dialogs.Last();
            var hit = dialog.Buttons.FirstOrDefault(b => string.Equals(b, button, StringComparison.OrdinalIgnoreCase))
                ?? dialog.Buttons.FirstOrDefault(b => b.IndexOf(button, StringComparison.OrdinalIgnoreCase) >= 0);
            if (hit == null)
                return $"no button {button}";
            dialogs.Remove(dialog);
            dialog.Answer(hit);
            return null;
        }

        /// <summary>Draws the screen until it stays the same for a second (at most a minute), then prints it if it changed.</summary>
        public void Settle()
        {
            string seen = null;
            var same = 0;
            for (var i = 0; i < 300 && same < 5; i++)
            {
                Thread.Sleep(200);
                var now = OnUi(Draw);
                same = now == seen && !now.Contains("(working...)") ? same + 1 : 0;
                seen = now;
            }
            if (seen != last)
                output.WriteLine(seen);
            last = seen;
        }

        private string Draw()
        {
            var text = screen.Draw(Application.Current);
            foreach (var d in dialogs)
                text += $"+-- {d.Text}\n| {string.Join(" ", d.Buttons.Select(b => $"[{b}]"))}{(d.Typed != null ? $"\n| typed: {d.Typed}" : string.Empty)}\n";
            return text;
        }

        private T OnUi<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception ex) { done.SetException(ex); }
            });
            try
            {
                return done.Task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                output.WriteLine($"[app exception] {ex}");
                return default;
            }
        }

        private void OnUi(Action action) => OnUi<object>(() => { action(); return null; });
    }
}
