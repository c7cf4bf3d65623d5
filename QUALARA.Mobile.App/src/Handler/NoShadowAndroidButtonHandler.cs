/*
 * Button handler that sets the native view's StateListAnimator to null for every mapped button,
 * which removes the elevation animation on press.
 */
using Android.Animation;
using Android.Views;
using QUALARA.Mobile.App.Views.Components;
using Microsoft.Maui.Handlers;

namespace QUALARA.Mobile.App.Handler;

public class NoShadowAndroidButtonHandler : ButtonHandler
{
    public NoShadowAndroidButtonHandler()
    {
        Mapper.AppendToMapping("RemoveShadowCustomisation", (handler, view) =>
        {
            handler.PlatformView.StateListAnimator = null;
        });
    }
}
