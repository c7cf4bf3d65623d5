namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// App config.
    /// </summary>
    class AppConfig : IAppConfig
    {
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the minimum os.
        /// </summary>
        /// <value>The minimum os.</value>
        public string MinOS { get; set; }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source { get; set; }
    }
}
