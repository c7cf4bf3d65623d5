/*
 * Keeps the screen on, or lets it turn off, by setting or clearing the KeepScreenOn flag on the
 * current activity's window. When there is no current activity or window, both calls do nothing.
 */
using Android.Runtime;
using Android.Views;
using QUALARA.Mobile.App.Interfaces;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Platform = Microsoft.Maui.ApplicationModel.Platform;
using Window = Android.Views.Window;

namespace QUALARA.Mobile.App.Droid;

public class ScreenService : IScreenService
{
    public void ActivateScreen()
    {
        var activity = getActivity();
        Window window = null;
        if (activity != null)
        {
            window = getWindow(activity);
            // The flag applies only to this activity's window, and only while that window is
            // shown.
            window?.AddFlags(WindowManagerFlags.KeepScreenOn);
        }
    }

    public void ReleaseScreen()
    {
        var activity = getActivity();
        Window window = null;
        if (activity != null)
        {
            window = getWindow(activity);
            window?.ClearFlags(WindowManagerFlags.KeepScreenOn);
        }
    }

    private Android.App.Activity getActivity()
    {
        return Platform.CurrentActivity;
    }

    private Window getWindow(Android.App.Activity activity)
    {
        return activity?.Window;
    }
}
