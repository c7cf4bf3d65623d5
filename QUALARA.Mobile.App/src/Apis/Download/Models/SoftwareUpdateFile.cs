namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// Software update file.
    /// </summary>
    public class SoftwareUpdateFile : UpdateFile
    {

        /// <summary>
        /// Get type.
        /// </summary>
        /// <value>The type.</value>
        public override string Type => "SoftwareUpdateFile";

    }
}
