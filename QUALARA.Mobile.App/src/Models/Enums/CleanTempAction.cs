namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Which files clearing the temp folder removes.
    /// </summary>
    public enum CleanTempAction
    {
        ALL_FILES,
        DOWNLOADS_ONLY,
        GRAPHICS_ONLY
    }
}
