// Stand-in for AndroidX.Core (NotificationCompat.Builder) and Xamarin.Android.Net.AndroidClientHandler
// (the Android HTTP handler: here the .NET one).
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context, string channelId) => ChannelId = channelId;

            public string ChannelId { get; }
            public int SmallIcon { get; private set; }
            public bool AutoCancel { get; private set; }
            public string Category { get; private set; }

            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { AutoCancel = autoCancel; return this; }
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { SmallIcon = icon; return this; }
            public Builder SetCategory(string category) { Category = category; return this; }
            /// <summary>
            /// Hands back the same Notification on every call, and the small icon, auto-cancel flag
            /// and category stay on the builder; AndroidX builds a new Notification carrying them.
            /// </summary>
            public Notification Build() => notification;
        }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>Present so the namespace exists for the code's using; no member is called.</summary>
    public static class ContextCompat { }
}

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler { }
}
