/*
 * Reports and requests the Android permission to draw over other apps, as a MAUI permission.
 * CheckStatusAsync asks Settings.CanDrawOverlays for the app context. RequestAsync opens the
 * system overlay settings screen for this package, then blocks the calling thread on the static
 * wait handle until other code signals it. After that it reads the status again and remembers
 * whether a rationale should be shown.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;
using QUALARA.Mobile.App.Essentials;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Authentication;
using Microsoft.Maui.Devices.Sensors;
using Google.Android.Material.Snackbar;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using static Android.Views.View;
using Android.Graphics;

namespace QUALARA.Mobile.App.Droid
{
    public class OverlayPermission : BasePermission, IOverlayPermission
    {
        public static readonly EventWaitHandle RequestOverlayPermissionReturned = new AutoResetEvent(false);
        /// <summary>
        /// Request code sent with the settings intent, so an activity result that carries it can be
        /// told apart from other results.
        /// </summary>
        public static int ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE = 5469;

        public override Task<PermissionStatus> CheckStatusAsync()
        {
            if (Settings.CanDrawOverlays(global::Android.App.Application.Context))
                return Task.FromResult(PermissionStatus.Granted);

            return Task.FromResult(PermissionStatus.Denied);
        }

        bool _shouldShowRationale;

        public override void EnsureDeclared()
        {
        }

        public override Task<PermissionStatus> RequestAsync()
        {
            //https://developer.android.com/reference/android/provider/Settings.html#ACTION_MANAGE_OVERLAY_PERMISSION

            Intent intent = new Intent("android.settings.action.MANAGE_OVERLAY_PERMISSION");
            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", AppInfo.PackageName, null);
            intent.SetData(uri);
            Platform.CurrentActivity.StartActivityForResult(intent, ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE);
            // Blocks with no timeout until RequestOverlayPermissionReturned is set elsewhere, so
            // this must not run on the thread that is meant to set it.
            RequestOverlayPermissionReturned.WaitOne();
            // Clears any extra signal so the next request waits again.
            RequestOverlayPermissionReturned.Reset();
            // The status is read again after the settings screen returns, because the user may
            // have changed it there.
            PermissionStatus status = CheckStatusAsync().Result;
            _shouldShowRationale = status != PermissionStatus.Granted;     //Property status has nothing to have with the showing rationale logic, so we set in our own function.
            return Task.FromResult(status);
        }

        public override bool ShouldShowRationale()
        {
            return _shouldShowRationale;
        }
    }
}
