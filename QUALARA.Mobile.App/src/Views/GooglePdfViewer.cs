using Xamarin.Forms;

namespace QUALARA.Mobile.App.Views
{
    /// <summary>
    /// A web view showing a PDF through the online PDF viewer whose address is its Source; the
    /// Android renderer enables what that viewer needs (JavaScript, zoom).
    /// </summary>
    public class GooglePdfViewer : WebView
    {
        /// <summary>
        /// Called by the Android renderer when it lets go of this view: drops the document, so a
        /// reused page loads it again.
        /// </summary>
        public void Cleanup()
        {
            Source = null;
        }
    }
}
