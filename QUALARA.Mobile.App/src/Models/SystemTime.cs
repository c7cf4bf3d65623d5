using System;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// The device clock as the app reads it. Some Android devices start with a clock far off, so a
    /// time outside DateTimeAndroidFixLimit is taken as wrong by the callers.
    /// </summary>
    public static class SystemTime
    {
        private static Func<DateTime> _now = () => DateTime.Now;

        public static readonly (DateTime LowerLimit, DateTime UpperLimit) DateTimeAndroidFixLimit = (new DateTime(2020, 1, 1), new DateTime(2100, 1, 1));

        /// <summary>
        /// Takes the time from the platform's clock.
        /// </summary>
        public static void SetOnPlatform()
        {
            _now = () => DateTime.Now;
        }

        public static DateTime GetDateTime()
        {
            return _now();
        }
    }
}
