/*
 * Implements the Xamarin.Essentials permission contract for drawing over other apps. Android
 * grants this through a system settings screen rather than a runtime dialog. RequestAsync opens
 * that screen, then blocks the calling thread on RequestOverlayPermissionReturned until other code
 * sets the handle. It then re-reads the status and records whether a rationale should be shown.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.Droid
{
    public class OverlayPermission : Xamarin.Essentials.Permissions.BasePermission, QUALARA.Mobile.App.Essentials.Interfaces.IOverlayPermission
    {
        private bool _shouldShowRationale;
        /// <summary>
        /// AutoResetEvent clears itself when WaitOne releases a waiter, so each Set wakes one
        /// pending request.
        /// </summary>
        public static readonly EventWaitHandle RequestOverlayPermissionReturned = new AutoResetEvent(false);

        /// <summary>
        /// An activity result that carries this code marks the return from the overlay settings
        /// screen.
        /// </summary>
        public static int ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE = 5469;

        public override Task<PermissionStatus> CheckStatusAsync()
        {
            var packageContext = Android.App.Application.Context;

            if (Android.Provider.Settings.CanDrawOverlays(packageContext))
            {
                return Task.FromResult(PermissionStatus.Granted);
            }

            // Reports Unknown rather than Denied when overlays cannot be drawn.
            return Task.FromResult(PermissionStatus.Unknown);
        }

        public override void EnsureDeclared()
        {
        }

        public override Task<PermissionStatus> RequestAsync()
        {
            // "android.permission.SYSTEM_ALERT_WINDOW" - create system alert windows and display them above other apps

            var intent = new Intent("android.settings.action.MANAGE_OVERLAY_PERMISSION");
            var uri = Android.Net.Uri.FromParts("package", AppInfo.PackageName, null);
            intent.SetData(uri);
            Platform.CurrentActivity.StartActivityForResult(intent, ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE);

            RequestOverlayPermissionReturned.WaitOne();
            RequestOverlayPermissionReturned.Reset();

            var status = CheckStatusAsync().Result;

            _shouldShowRationale = !(status == PermissionStatus.Granted);

            return Task.FromResult(status);
        }

        public override bool ShouldShowRationale()
        {
            return _shouldShowRationale;
        }
    }
}
