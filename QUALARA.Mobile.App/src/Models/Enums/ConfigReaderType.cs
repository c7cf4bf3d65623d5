namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Where a configuration file is read from.
    /// </summary>
    public enum ConfigReaderType
    {
        RESOURCE,
        LOCAL,
        REMOTE
    }
}
