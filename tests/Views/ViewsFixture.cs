using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.Dependency;
using QUALARA.Mobile.Dependency.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Tests.Views
{
    /// <summary>
    /// Xamarin.Forms on the stand-in phone (stubs/Android's Forms.Init), a fresh device folder,
    /// the app's service locator and an Application holding the app's styles, as App sets them up.
    /// </summary>
    internal static class ViewsFixture
    {
        public static readonly TestLog Log = new TestLog();

        public static void Init()
        {
            var device = Path.Combine(Path.GetTempPath(), "qualara-views-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("QUALARA_DEVICE_DIR", device);

            // Forms.Init makes this thread the stand-in's UI thread; its queue is not pumped here,
            // so the test's own synchronisation context is put back.
            var context = SynchronizationContext.Current;
            Xamarin.Forms.Platform.Android.Forms.Init(Android.App.Application.Context, null);
            SynchronizationContext.SetSynchronizationContext(context);

            DependencyService.RegisterSingleton<IQualaraLogManager>(Log);
            DependencyService.RegisterSingleton<IProxyInfoProvider>(new NoProxy());
            DependencyService.RegisterSingleton<ILocator>(Bootstrap.GetLocator());

            var app = new Application();
            var assembly = typeof(QUALARA.Mobile.App.App).Assembly;
            var styles = assembly.GetManifestResourceNames().Single(n => n.EndsWith("Styles.xaml"));
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(styles)))
            {
                app.Resources = new ResourceDictionary().LoadFromXaml(reader.ReadToEnd());
            }
            Application.Current = app;
            app.MainPage = new NavigationPage(new ContentPage());
        }

        public static async Task Until(Func<bool> condition, string what)
        {
            for (var i = 0; i < 800 && !condition(); i++)
                await Task.Delay(25);
            if (!condition())
                throw new TimeoutException(what + "; logged errors: " + string.Join(" | ", Log.Errors));
        }
    }

    /// <summary>The phone's proxy settings: none.</summary>
    internal sealed class NoProxy : IProxyInfoProvider
    {
        public System.Net.WebProxy GetProxySettings() => null;
    }

    /// <summary>The app's log for the tests: errors are kept so a failing test can show them.</summary>
    internal sealed class TestLog : IQualaraLogManager, IQualaraLogger
    {
        public ConcurrentQueue<string> Errors { get; } = new ConcurrentQueue<string>();

        public string LogFilePath => string.Empty;
        public IQualaraLogger GetLog(string callerFilePath = "") => this;
        public System.Collections.Generic.IEnumerable<string> GetLogFiles() => Enumerable.Empty<string>();

        public void Trace(string text, params object[] args) { }
        public void Debug(string text, params object[] args) { }
        public void Info(string text, params object[] args) { }
        public void Warn(string text, params object[] args) { }
        public void Warn(Exception ex, string text, params object[] args) { }
        public void Error(Exception ex) => Errors.Enqueue(ex.ToString());
        public void Error(Exception ex, string text, params object[] args) => Errors.Enqueue(text + ": " + ex);
        public void Error(string text, params object[] args) => Errors.Enqueue(text);
        public void Error(string text, Exception exception, params object[] args) => Errors.Enqueue(text + ": " + exception);
        public void Fatal(string text, params object[] args) => Errors.Enqueue(text);
        public void Fatal(string text, Exception ex, params object[] args) => Errors.Enqueue(text + ": " + ex);
    }
}
