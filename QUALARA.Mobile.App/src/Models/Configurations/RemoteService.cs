namespace QUALARA.Mobile.App.Models.Configurations
{
    /// <summary>
    /// Remote service presets of the configuration file; a null value leaves the setting as it is.
    /// </summary>
    public class RemoteService
    {
        public bool? EnableDispatchCentre { get; set; }
        public bool? BypassSystemProxy { get; set; }
    }
}
