/*
 * Android renderer for GooglePdfViewer elements. When an element is attached, it gives the native
 * web view a PfdWebViewer client. It calls the element's Cleanup when an element is detached or
 * when the renderer is disposed while still holding one.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using QUALARA.Mobile.App.Droid.CustomRenderers;
using QUALARA.Mobile.App.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Runtime;
using WebViewClient = QUALARA.Mobile.App.Droid.CustomRenderers.PfdWebViewer;

[assembly: ExportRenderer(typeof(QUALARA.Mobile.App.Views.GooglePdfViewer), typeof(PdfViewer))]
namespace QUALARA.Mobile.App.Droid.CustomRenderers
{
    public class PdfViewer : WebViewRenderer
    {
        readonly Context context;

        public PdfViewer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {

            base.OnElementChanged(e);

            // A renderer reused for another element cleans up the element it is leaving.
            if (e.OldElement != null)
            {
                ((GooglePdfViewer)e.OldElement).Cleanup();
            }

            if (e.NewElement != null)
            {
                // Because of the alias at the top, this is a PfdWebViewer, which reloads blank
                // pages.
                Control.SetWebViewClient(new WebViewClient());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((GooglePdfViewer)Element)?.Cleanup();
            }

            base.Dispose(disposing);
        }
    }
}
