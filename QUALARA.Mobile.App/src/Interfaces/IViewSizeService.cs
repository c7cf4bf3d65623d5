namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Interface for ViewSizeService.
    /// </summary>
    public interface IViewSizeService
    {
        // Set view to be fullscreen mode.
        void SetFullScreen();

        // Set view to be auto mode.
        void SetAuto();

        // Set view to be maximized mode.
        void SetMaximized();
    }
}
