/*
 * Opens the platform share sheet, passing title as the subject, message as the URI and text as the
 * body.
 */
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace QUALARA.Mobile.App.Essentials;

public class ShareWrapper : IShareWrapper
{
    public async Task ShareRequestAsync(string title, string message, string text)
    {
        await Share.Default.RequestAsync(new ShareTextRequest
        {
            Text = text,
            Uri = message,
            Subject = title
        });
    }
}
