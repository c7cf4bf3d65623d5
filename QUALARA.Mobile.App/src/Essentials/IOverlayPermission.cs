using Android.Content;
using Android.Provider;
using AndroidX.Core.App;
using Microsoft.Maui.ApplicationModel;

namespace QUALARA.Mobile.App.Essentials;

/// <summary>
/// Cross-platform service that exposes the Android <c>SYSTEM_ALERT_WINDOW</c>
/// ("draw over other apps") permission: query, request and inspect its state.
/// </summary>
public interface IOverlayPermission
{
    /// <summary>
    /// Throws if the manifest lacks <c>android.permission.SYSTEM_ALERT_WINDOW</c>.
    /// No-op on non-Android platforms.
    /// </summary>
    void EnsureDeclared();

    /// <summary>
    /// Fast-path verification. Wraps <see cref="Settings.CanDrawOverlays(Context)"/>.
    /// </summary>
    Task<PermissionStatus> CheckStatusAsync();

    /// <summary>
    /// Slow-path: launches the system overlay settings page. Does not await the
    /// user's decision - observe the app's lifecycle to learn the result.
    /// </summary>
    Task<PermissionStatus> RequestAsync();

    /// <summary>
    /// Whether <see cref="ActivityCompat.ShouldShowRequestPermissionRationale"/>
    /// has been invoked for this permission. SYSTEM_ALERT_WINDOW is always
    /// "special" - the rationale dialog cannot be shown - so this returns
    /// <c>true</c> the moment a request is issued.
    /// </summary>
    bool ShouldShowRationale();
}
