/*
 * Shows a message as a long or short Android toast.
 */
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class ToastMessage : IToastMessage
    {
        public void LongAlert(string message, string launchArg = "")
        {
            // The application context lets the toast appear without holding a reference to any
            // current activity.
            Android.Widget.Toast.MakeText(Application.Context, message, Android.Widget.ToastLength.Long).Show();
        }

        public void ShortAlert(string message, string launchArg = "")
        {
            Android.Widget.Toast.MakeText(Application.Context, message, Android.Widget.ToastLength.Short).Show();
        }
    }
}
