/*
 * Settings that control background data updates: permission switches, a scheduled time window, and
 * the update server with its location and mode.
 */
using System;
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class DownloadUpdates
    {
        /// <summary>
        /// Both app-update flags are marked Obsolete, so code that uses them gets compiler
        /// warnings, but they still deserialise.
        /// </summary>
        [Obsolete]
        public bool? EnableAppUpdatesOption { get; set; }
        [Obsolete]
        public bool? DownloadAppUpdates { get; set; }

        public bool? EnableDataUpdatesBackground { get; set; }

        public bool? AllowMobileDataForUpdates { get; set; }
        
        public bool? CheckLocalStorageFullDatabase { get; set; }

        public bool? RemoveLocalSourceData { get; set; }

        /// <summary>
        /// The start and end times are separate nullable TimeSpans, so either end of the window can
        /// be missing.
        /// </summary>
        public TimeSpan? ScheduledStartTime { get; set; }

        public TimeSpan? ScheduledEndTime { get; set; }

        public Server Server { get; set; }

        public string UpdateDataLocation { get; set; }

        public int? DataUpdateMode { get; set; }

        /// <summary>
        /// Reads the Authentication of the server passed in, not of this object's Server property,
        /// and returns null for a null server.
        /// </summary>
        public Authentication GetUpdateServerAuthentication(Server server)
        {
            if (server == null)
                return null;

            return server.Authentication;
        }
    }
}
