namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Short platform notices that need no answer.
    /// </summary>
    public interface IToastMessage
    {
        void LongAlert(string message, string launchArg = "");

        void ShortAlert(string message, string launchArg = "");
    }
}
