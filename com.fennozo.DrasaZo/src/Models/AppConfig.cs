/*
 * Settable model implementing IAppConfig with version, minimum OS and source.
 */
using System;

namespace com.fennozo.DrasaZo.Models
{
    class AppConfig : IAppConfig
    {
        public string Version { get; set; }
        public string MinOS { get; set; }
        public string Source { get; set; }

    }
}
