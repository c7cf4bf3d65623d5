namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Documents the app downloads and shows.
    /// </summary>
    public enum FennozoDocType
    {
        FAQ,
        LICENSE_AGREEMENT,
        PRIVACY_STATEMENT
    }
}
