/*
 * Keeps the device screen on, or lets it turn off again, by setting or clearing the KeepScreenOn
 * flag on the current activity's window. The activity is looked up through the CurrentActivity
 * plugin on every call. If no activity or window is available, either method returns without
 * changing anything.
 */
namespace QUALARA.Mobile.App.Droid
{
    public class ScreenService : QUALARA.Mobile.App.Interfaces.IScreenService
    {
        public void ActivateScreen()
        {
            var activity = getActivity();
            Android.Views.Window window = null;

            if (activity != null)
            {
                window = getWindow(activity);
                if (window != null)
                {
                    window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
                }
            }

        }

        public void ReleaseScreen()
        {
            var activity = getActivity();
            Android.Views.Window window = null;

            if (activity != null)
            {
                window = getWindow(activity);
                if (window != null)
                {
                    window.ClearFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
                }
            }

        }

        Android.App.Activity getActivity()
        {
            return Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
        }

        Android.Views.Window getWindow(Android.App.Activity activity)
        {
            // This guard repeats the callers' null check, so the helper also works when called
            // without one.
            if (activity != null)
            {
                return activity.Window;
            }
            return null;
        }

    }
}
