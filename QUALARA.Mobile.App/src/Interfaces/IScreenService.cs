namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Interface for screen service.
    /// </summary>
    public interface IScreenService
    {
        // Activate screen.
        void ActivateScreen();

        // Release screen.
        void ReleaseScreen();
    }
}
