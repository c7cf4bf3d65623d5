namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Where the app keeps its data: the app-private folder or a removable card.
    /// </summary>
    public enum StorageType
    {
        STORAGE_LOCAL,
        STORAGE_EXTERNAL
    }
}
