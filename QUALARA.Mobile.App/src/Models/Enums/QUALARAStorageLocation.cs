namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Sub-folders of the app's storage.
    /// </summary>
    public enum QUALARAStorageLocation
    {
        QUALARA_STORAGEFOLDER_DATA,
        QUALARA_STORAGEFOLDER_TEMP,
        QUALARA_STORAGEFOLDER_LOGOS
    }
}
