namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// The highest state of each state-machine method of QUALARAFunctions counted from 0; the
    /// methods run states 1 to this value + 1.
    /// </summary>
    public enum MethodStateCount
    {
        ExtractFromDataFile = 2,
        GetFilesFromExtStorage = 0,
        ExtractFromDownload = 0
    }
}
