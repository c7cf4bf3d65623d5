namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Which server a custom server settings page edits.
    /// </summary>
    public enum QUALARAServerType
    {
        UPDATE,
        QUALARA_GATEWAY,
        PROXY,
        VRS
    }
}
