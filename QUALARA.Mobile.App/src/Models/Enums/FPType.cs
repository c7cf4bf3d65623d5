namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Kind of hardware fingerprint. The id code carries the value as one digit, so UNKNOWN stays 0
    /// and EXTENDED the highest.
    /// </summary>
    public enum FPType
    {
        UNKNOWN = 0,
        NONE = 1,
        IMEI = 2,
        UUID = 3,
        EXTENDED = 4
    }
}
