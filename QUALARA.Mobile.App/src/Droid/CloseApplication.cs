/*
 * Closes the app's UI by finishing the current activity and all activities below it in its
 * affinity. It does nothing when no activity is current.
 */
using Android.App;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class CloseApplication : ICloseApplication
    {
        public void closeApplication()
        {
            var activityContext = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
            activityContext?.FinishAffinity();
        }
    }
}
