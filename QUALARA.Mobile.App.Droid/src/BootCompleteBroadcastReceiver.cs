/*
 * Starts the main activity after the device boots, but only when the boolean
 * "auto_start_application_on_start_up" is set in the app's default shared preferences. The
 * receiver is registered for four boot actions, but OnReceive acts only on the two boot-completed
 * ones. Quick-boot power-on intents arrive and are ignored. A locked-boot broadcast counts only
 * when the user is already unlocked; otherwise the later regular boot action does the work.
 */
using Android.App;
using Android.Content;

namespace QUALARA.Mobile.App.Droid
{
    [BroadcastReceiver(Name = "QUALARA.Mobile.App.Droid.BootCompleteBroadcastReceiver", Enabled = true, Exported = true, DirectBootAware = true)]
    [IntentFilter(new[]
    {
        "android.intent.action.BOOT_COMPLETED",
        "android.intent.action.LOCKED_BOOT_COMPLETED",
        "android.intent.action.QUICKBOOT_POWERON",
        "com.htc.intent.action.QUICKBOOT_POWERON"
    })]
    public class BootCompleteBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action.Equals("android.intent.action.BOOT_COMPLETED")
                || intent.Action.Equals("android.intent.action.LOCKED_BOOT_COMPLETED"))
            {
                // While the user is still locked the preferences cannot be read; the regular boot
                // action arrives after unlock and handles the start then.
                if (intent.Action.Equals("android.intent.action.LOCKED_BOOT_COMPLETED"))
                {
                    var userManager = context.GetSystemService(Context.UserService) as Android.OS.UserManager;
                    if (userManager != null && !userManager.IsUserUnlocked)
                    {
                        return;
                    }
                }

                // Package name plus "_preferences" is the file Android uses for default shared
                // preferences. A missing key reads as false, so auto-start is off unless the key
                // was explicitly saved as true.
                string preferencesName = context.PackageName + "_preferences";
                ISharedPreferences preferences = context.GetSharedPreferences(preferencesName, FileCreationMode.Private);
                if (preferences != null && preferences.GetBoolean("auto_start_application_on_start_up", false))
                {
                    var startIntent = new Intent(context, typeof(MainActivity));
                    // A broadcast receiver's context is not an activity, so starting an activity
                    // from it needs the NewTask flag.
                    startIntent.AddFlags(ActivityFlags.NewTask);
                    context.StartActivity(startIntent);
                }
            }
        }
    }
}
