namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Interface for close application.
    /// </summary>
    public interface ICloseApplication
    {
        // Close Application.
        void closeApplication();
    }
}
