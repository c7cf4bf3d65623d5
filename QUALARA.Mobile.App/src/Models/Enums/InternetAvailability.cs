namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Result of the connectivity check.
    /// </summary>
    public enum InternetAvailability
    {
        CHECKING,
        AVAILABLE,
        UNAVAILABLE
    }
}
