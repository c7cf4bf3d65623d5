using Android.App;
using Android.Content;
using Android.OS;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Facade;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QUALARA.Mobile.App.Droid
{
    /// <summary>
    /// The app's screen: starts Xamarin.Forms, registers the platform implementations that no
    /// [assembly: Dependency] registers, and loads the App.
    /// </summary>
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Set when a notification was sent; the activity then opens the page named by the
        /// notification's intent when the user taps it.
        /// </summary>
        public static bool StartProcessStartUpUri { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);

            DependencyService.Register<IQualaraLogManager, NLogManager>();
            DependencyService.Register<IDeviceInfo, DeviceInfo>();
            DependencyService.Register<IToastMessage, ToastMessage>();
            DependencyService.Register<IProxyInfoProvider, ProxyInfoProvider>();
            DependencyService.Register<IViewSizeService, ViewSizeService>();
            DependencyService.Register<IOverlayPermission, OverlayPermission>();
            DependencyService.Register<IScreenService, ScreenService>();
            DependencyService.Register<IPDFService, PDFService>();
            DependencyService.Register<IFileMover, FileMover>();
            DependencyService.Register<IVehicleGraphicSoure, VehicleGraphicSource>();
            DependencyService.Register<IBaseUrl, BaseUrl>();
            DependencyService.Register<IDownloadService, DownloadService>();
            DependencyService.Register<ICheckUpdateBackgroundService, CheckUpdateBackgroundService>();

            LoadApplication(new App());
            RegisterReceiver(new CheckUpdateResultReceiver(this), new IntentFilter(CheckUpdateHelper.UpdateJobActionKey));
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // OverlayPermission.RequestAsync waits for the return from the settings screen.
            if (requestCode == OverlayPermission.ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE)
            {
                OverlayPermission.RequestOverlayPermissionReturned.Set();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // A tapped notification names the page to open as an app link.
            var page = intent?.GetStringExtra(BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.NOTIFICATION_PUT_EXTRA_PAGE);
            if (StartProcessStartUpUri && !string.IsNullOrWhiteSpace(page))
            {
                StartProcessStartUpUri = false;
                Xamarin.Forms.Application.Current?.SendOnAppLinkRequestReceived(new System.Uri("fennozo.qualara://startview?page=" + page));
            }
        }
    }
}
