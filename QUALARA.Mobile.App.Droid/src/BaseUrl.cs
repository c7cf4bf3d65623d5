/*
 * Supplies the file URI scheme as the base URL on Android.
 */
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            return "file://";
        }
    }
}
