// Stand-in for Xamarin.Forms.Platform.Android (Forms.Init, FormsAppCompatActivity, WebViewRenderer,
// ElementChangedEventArgs), Plugin.CurrentActivity and the Android part of Xamarin.Essentials (Platform).
// Forms.Init puts a Device.PlatformServices stand-in and an ISystemResourcesProvider in place, so that
// Xamarin.Forms runs without a renderer: main-thread work goes onto the UI thread's Looper, timers post there.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using StandIn;

namespace Xamarin.Forms.Platform.Android
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (Looper.MainLooper == null)
                Looper.PrepareMainLooper();
            var metrics = new global::Android.Util.DisplayMetrics();
            Device.PlatformServices = new PlatformServices();
            Device.Info = new ScreenInfo(metrics);
            var inches = Math.Sqrt(Math.Pow(metrics.WidthPixels / metrics.Xdpi, 2) + Math.Pow(metrics.HeightPixels / metrics.Ydpi, 2));
            Device.SetIdiom(inches >= 7 ? TargetIdiom.Tablet : TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }

        private sealed class ScreenInfo : Xamarin.Forms.Internals.DeviceInfo
        {
            private readonly global::Android.Util.DisplayMetrics metrics;

            public ScreenInfo(global::Android.Util.DisplayMetrics metrics) => this.metrics = metrics;

            public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);
            public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
            public override double ScalingFactor => metrics.Density;
        }
    }

    internal sealed class PlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();

        public bool IsInvokeRequired => Looper.MyLooper() == null;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here, whereas Xamarin.Forms on Android follows the device's night mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        public Ticker CreateTicker() => new LooperTicker();

        private static readonly Lazy<bool> preloaded = new Lazy<bool>(() =>
        {
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception e) when (e is BadImageFormatException || e is FileLoadException || e is FileNotFoundException)
                {
                }
            }
            return true;
        });

        /// <summary>Like Xamarin.Android, which preloads the app's assemblies, every assembly beside the app counts.</summary>
        public Assembly[] GetAssemblies() => preloaded.Value ? AppDomain.CurrentDomain.GetAssemblies() : null;

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>The Android platform's named font sizes (in dp).</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        /// <summary>
        /// Only writes the address to the console; Xamarin.Forms on Android starts a VIEW activity
        /// for it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[open] {uri}");

        /// <summary>The callback runs on the UI thread every interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!new Handler(Looper.MainLooper).Post(() =>
                    {
                        if (!callback())
                            timer.Dispose();
                    }))
                    timer.Dispose();
            }, null, interval, interval);
        }

        public void QuitApplication() => Looper.MainLooper?.Quit();

        /// <summary>Nothing is drawn, so native views take no room.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    internal sealed class LooperTicker : Ticker
    {
        private Timer timer;

        protected override void EnableTimer() =>
            timer = new Timer(_ => new Handler(Looper.MainLooper).Post(() => SendSignals()), null, 0, 16);

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>The app's isolated storage: device/data/&lt;package&gt;/files/.isolated.</summary>
    internal sealed class AppStorage : IIsolatedStorageFile
    {
        private static string Full(string path) => Path.Combine(DeviceFolder.Dir("data", DeviceFolder.PackageName, "files", ".isolated"), path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>The device styles (Device.Styles keys), sized like Android's.</summary>
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            Style LabelStyle(double size) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(16),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14)
            };
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        private Xamarin.Forms.Application application;
        private bool sleeping;

        /// <summary>Makes the app current and starts it.</summary>
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.Current = application;
            application.SendStart();
            CheckForAppLink(Intent);
        }

        protected internal override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        /// <summary>A VIEW intent with an address is an app link for the app.</summary>
        private void CheckForAppLink(Intent intent)
        {
            if (application != null && intent?.Action == Intent.ActionView && intent.Data != null)
                application.SendOnAppLinkRequestReceived(new Uri(intent.Data.ToString()));
        }

        protected internal override void OnResume()
        {
            base.OnResume();
            if (sleeping)
                application?.SendResume();
            sleeping = false;
        }

        protected internal override void OnStop()
        {
            base.OnStop();
            sleeping = true;
            application?.SendSleep();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    /// <summary>Nothing calls a renderer here; SetElement does what the platform would: create the native view and report the change.</summary>
    public class WebViewRenderer : global::Android.Views.View
    {
        public WebViewRenderer(Context context) => Context = context;

        public Context Context { get; }
        public global::Android.Webkit.WebView Control { get; private set; }
        public WebView Element { get; private set; }

        public void SetElement(WebView element)
        {
            var old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
            {
                Control = Control ?? new global::Android.Webkit.WebView();
                element.PropertyChanged += OnElementPropertyChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<WebView>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }
}

namespace Xamarin.Forms
{
    /// <summary>Names the platform renderer of a Xamarin.Forms element type.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        private sealed class CurrentActivityImplementation : ICurrentActivity
        {
            public Activity Activity { get; set; }

            /// <summary>
            /// Only stores the activity, while the plugin also follows later activities through
            /// lifecycle callbacks, so here Activity changes only through Init or its setter.
            /// </summary>
            public void Init(Activity activity, Bundle bundle) => Activity = activity;
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Only stores the activity, while Xamarin.Essentials also follows later activities through
        /// lifecycle callbacks, so here CurrentActivity changes only through Init.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
    }
}
