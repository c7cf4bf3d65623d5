namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// Database info.
    /// </summary>
    public class DatabaseSelectionFile : UpdateFile
    {
        /// <summary>
        /// Get type.
        /// </summary>
        /// <value>The type.</value>
        public override string Type => "DatabaseSelectionFile";
    }
}
