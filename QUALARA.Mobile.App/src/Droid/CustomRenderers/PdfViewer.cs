using Android.Content;
using Android.OS;
using Android.Webkit;
using QUALARA.Mobile.App.Essentials;
using QUALARA.Mobile.App.Views;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using Environment = Android.OS.Environment;

namespace QUALARA.Mobile.App.Droid.CustomRenderers
{
    public class PdfViewer : WebViewRenderer
    {
        // What we need this for is to get inside of the OnElementChanged method
        // but we also need to properly handle the type. 

        readonly Context context;

        public PdfViewer(Context context) : base(context)
        {
            this.context = context;
        }


        /// <summary>
        /// Each new element gets a fresh client, so its retry count starts at 0.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.WebView> e)
        {
            base.OnElementChanged(e);

            // Cleaning up old / resetting the renderer
            if (e.OldElement != null)
            {
                var toCleanUp = e.OldElement as GooglePdfViewer;

                toCleanUp?.Cleanup();
            }

            // This is needed to setup the the variables that are native
            // makes use of the control(in this case the webview getting loaded)
            if (e.NewElement != null)
            {
                // Might throw a null reference on the e.NewElement
                Control.SetWebViewClient(new PfdWebViewer());
            }
        }

        /// <summary>
        /// Cleanup runs only on explicit disposal, before base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var toCleanUp = Element as GooglePdfViewer;

                toCleanUp?.Cleanup();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Reloads a page that finished blank (empty title and zero content height), at most 10 times
    /// in a row. Any finish that is not blank resets the count.
    /// </summary>
    internal sealed class PfdWebViewer : WebViewClient
    {
        private int retriesCount;
        private const int MAX_RETRY_ATTEMPTS = 10;

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            // Figuring out a solution to the issues with the Renderer apparently not initializing SOMETIMES properly, thus it not loading the PDF. 
            // View Code here:https://developer.xamarin.com/guides/android/application_fundamentals/webview/part_2_-_executing_javascript_and_handling_events/#Overriding_the_Rendering_of_the_Page

            if (view.Title == string.Empty && view.ContentHeight == 0 && retriesCount < MAX_RETRY_ATTEMPTS)
            {
                retriesCount++;
                view.LoadUrl(url);
                return; // Exit out of the method

            }
            // Also reached after the tenth retry, so the count returns to 0 and a later blank load
            // gets 10 fresh retries.
            retriesCount = 0;
        }
    }
}
