namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Bandwidth of the current connection.
    /// </summary>
    public enum ConnectivityLevel
    {
        LOW_BANDWITH,
        HIGH_BANDWIDTH
    }
}
