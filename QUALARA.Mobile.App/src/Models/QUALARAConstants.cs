using System;

namespace QUALARA.Mobile.App.Models
{
    public static class QUALARAConstants
    {
        /// <summary>
        /// Oldest database release (graphics.release) this software reads.
        /// </summary>
        public static readonly Version MINIMUM_DATABASE_VERSION = new Version(1, 0);
    }

    public static class DBFilename
    {
        /// <summary>
        /// The full (licensed) database, as LoadData names it.
        /// </summary>
        public const string DBFILENAME_CORE = "norlato.sqlite";
    }

    public static class LogoDisplay
    {
        /// <summary>
        /// The vendor logo LoadData copies when no configuration names another.
        /// </summary>
        public static string GetDefaultLogoName()
        {
            return "svg_fennozo_logo.svg";
        }
    }
}
