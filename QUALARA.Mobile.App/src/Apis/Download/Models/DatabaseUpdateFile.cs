namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// Database update.
    /// </summary>
    public class DatabaseUpdateFile : UpdateFile
    {
        /// <summary>
        /// Gets status.
        /// </summary>
        /// <value>The status.</value>
        public DatabaseUpdateFileStatus Status { get; init; }

        /// <summary>
        /// Gets type.
        /// </summary>
        /// <value>The type.</value>
        public override string Type => "DatabaseUpdateFile";
    }
}
