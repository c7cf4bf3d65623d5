/*
 * Android web view renderer that sets up the native control once it exists. On the first property
 * change after that, it installs a QUALARAWebViewClient and turns on pinch zoom with the on-screen
 * zoom buttons hidden.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using QUALARA.Mobile.App.Droid;
using Android.Webkit;
using Android.Content;
using System.ComponentModel;

namespace QUALARA.Mobile.App.Droid
{
    public class ZoomableWebViewRenderer : WebViewRenderer
    {
        private bool _isSet = false;

        public ZoomableWebViewRenderer(Context context) : base(context)
        {
        }

        public ZoomableWebViewRenderer() : base(null)
        {
            throw new Exception("This constructor should not actually ever be used");
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The _isSet flag makes this a one-time setup, so later property changes do not
            // replace the client or reapply the settings.
            if (Control != null && !_isSet)
            {
                Control.SetWebViewClient(new QUALARAWebViewClient());
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = false;
                _isSet = true;
            }

        }
    }
}
