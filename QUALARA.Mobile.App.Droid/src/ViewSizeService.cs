/*
 * Android implementation of IViewSizeService. Its three methods have empty bodies, so each call
 * returns without effect.
 */
using Android.App;
using QUALARA.Mobile.App.Interfaces;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.Droid
{
    public class ViewSizeService : IViewSizeService
    {
        public void SetAuto()
        {
        }

        public void SetFullScreen()
        {
        }

        public void SetMaximized()
        {
        }

    }
}
