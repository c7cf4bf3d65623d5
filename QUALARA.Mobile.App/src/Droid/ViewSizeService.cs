/*
 * Implements the view size service on Android with all three methods empty, so auto, full-screen
 * and maximized requests change nothing here.
 */
using Android.Runtime;
using Android.Views;
using QUALARA.Mobile.App.Interfaces;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Platform = Microsoft.Maui.ApplicationModel.Platform;

namespace QUALARA.Mobile.App.Droid;

public class ViewSizeService : IViewSizeService
{
    public void SetAuto()
    {
    }

    public void SetFullScreen()
    {
    }

    public void SetMaximized()
    {
    }
}
