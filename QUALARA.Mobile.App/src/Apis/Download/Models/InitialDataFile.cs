namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// Database info.
    /// </summary>
    public class InitialDataFile : UpdateFile
    {
        /// <summary>
        /// Get type.
        /// </summary>
        /// <value>The type.</value>
        public override string Type => "InitialDataFile";
    }
}
