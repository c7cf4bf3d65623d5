/*
 * Gives shared code a way to leave the app for the device's system settings screen.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Net;

using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class LaunchActivity : MainActivity, ILaunchActivity
    {
        public void LaunchAppSettings()
        {
            Intent i = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
            i.AddFlags(ActivityFlags.NewTask);
            Uri uri = Uri.FromParts("package", "QUALARA.Mobile.App", null);
            i.SetData(uri);
            // The activity started here is a new general settings intent.
            StartActivity(new Intent(Android.Provider.Settings.ActionSettings));
        }
    }
}
