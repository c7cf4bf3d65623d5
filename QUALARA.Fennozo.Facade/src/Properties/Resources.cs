namespace QUALARA.Fennozo.Facade.Properties
{
    /// <summary>
    /// Notification texts of the update facades.
    /// </summary>
    public static class Resources
    {
        public static string DATABASE_UPDATED => "Database updated";

        /// <summary>{0} is the installed database version.</summary>
        public static string DOWNLOADED_INSTALLED_LATEST_DB => "The latest database ({0}) has been downloaded and installed.";

        public static string MSG_TITLE_NEW_FULL_DATABASE => "New full database available";
    }
}
