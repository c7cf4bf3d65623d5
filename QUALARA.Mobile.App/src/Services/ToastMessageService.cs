/*
 * Shows Community Toolkit toast notifications, with long and short alerts both routed through one
 * helper that builds and shows the toast.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Services;

public class ToastMessageService : IToastMessage
{
    public Task LongAlert(string message)
    {
        return DisplayToast(message, ToastDuration.Long);
    }

    public Task ShortAlert(string message)
    {
        return DisplayToast(message, ToastDuration.Short);
    }

    private static Task DisplayToast(string message, ToastDuration toastDuration)
    {
        // Running on the main thread lets background callers show toasts; the returned task
        // completes once Show finishes.
        return MainThread.InvokeOnMainThreadAsync(async () =>
        {
           // The third argument is the text size.
           var toaster = Toast.Make(message, toastDuration, 14);

           await toaster.Show();
        });
    }
} 
