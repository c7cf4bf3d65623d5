using Android.Webkit;

namespace QUALARA.Mobile.App.Droid
{
    /// <summary>
    /// Keeps the pages a link opens inside the web view (a WebView without a client hands them to
    /// the browser).
    /// </summary>
    public class QUALARAWebViewClient : WebViewClient
    {
    }
}
