// Stand-in for Xamarin.Essentials.Clipboard and Share: the clipboard is device/clipboard.txt; a share request
// is appended to device/shared.txt (the share sheet of the stand-in phone).
using System;
using System.IO;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            File.WriteAllText(Path.Combine(DeviceFolder.Root, "clipboard.txt"), text ?? string.Empty);
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            // Title is never written, unlike Xamarin.Essentials, where it titles the share dialog.
            File.AppendAllText(Path.Combine(DeviceFolder.Root, "shared.txt"),
                $"Subject: {request.Subject}{Environment.NewLine}Text: {request.Text}{Environment.NewLine}Uri: {request.Uri}{Environment.NewLine}{Environment.NewLine}");
            return Task.CompletedTask;
        }
    }
}
