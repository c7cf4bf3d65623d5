/*
 * Web view client that reloads a page when its load finishes with an empty title and zero content
 * height, up to ten times in a row, then resets its counter.
 */
using Android.Webkit;

namespace QUALARA.Mobile.App.Droid.CustomRenderers
{
    sealed class PfdWebViewer : WebViewClient
    {
        private const int MAX_RETRY_ATTEMPTS = 10;
        int retriesCount;

        public override void OnPageFinished(WebView view, string url)
        {
            if (view.Title == string.Empty && view.ContentHeight == 0 && retriesCount < MAX_RETRY_ATTEMPTS)
            {
                retriesCount++;
                view.LoadUrl(url);
            }
            else
            {
                retriesCount = 0;
            }
            return;
        }
    }
}
