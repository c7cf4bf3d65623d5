namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Same order and values as the subscription service's DeviceType.
    /// </summary>
    public enum XDeviceType
    {
        UNKNOWN = 0,
        TABLET = 1,
        MOBILEPHONE = 2,
        DESKTOP = 3
    }
}
