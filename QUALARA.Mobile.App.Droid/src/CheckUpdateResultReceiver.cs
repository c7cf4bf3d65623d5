/*
 * Receives the update job's result broadcast on behalf of MainActivity. When the result is true,
 * it forwards an "UpdateDB" message through Xamarin.Forms MessagingCenter. Exceptions are logged
 * and swallowed.
 */
using System;
using Android.App;
using Android.Content;
using QUALARA.Mobile.App.Interfaces;
using Xamarin.Forms;
using Exception = System.Exception;

namespace QUALARA.Mobile.App.Droid
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class CheckUpdateResultReceiver : BroadcastReceiver
    {
        private readonly MainActivity _activity;
        private readonly IQualaraLogger _logger = new NLogManager().GetLog();
        /// <summary>
        /// This constructor leaves _activity null, so an instance built this way ignores every
        /// broadcast.
        /// </summary>
        public CheckUpdateResultReceiver() : base()
        {
        }

        public CheckUpdateResultReceiver(MainActivity mainActivity) : base()
        {
            _activity = mainActivity ?? throw new ArgumentNullException("mainActivity");
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (_activity != null)
                {
                    // A missing result extra defaults to true, so such a broadcast still triggers
                    // the "UpdateDB" message.
                    bool mustUpdateDBInfo = intent.Extras.GetBoolean(CheckUpdateHelper.UpdateResultKey, true);
                    if (mustUpdateDBInfo)
                    {
                        _logger.Info("Received CheckUpdateResult broadcast. Result mustUpdateDBInfo: {0:G}", mustUpdateDBInfo);
                        MessagingCenter.Send<object>(this, "UpdateDB");
                    }
                }
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
    }
}
