namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Which part of the activation page is shown.
    /// </summary>
    public enum ActivationViewState
    {
        ACTIVATION_VIEW_INIT,
        ACTIVATION_VIEW_APP_MODE_SELECT,
        ACTIVATION_VIEW_DEMO_SELECT,
        ACTIVATION_VIEW_ONLINE_ACTIVATION,
        ACTIVATION_VIEW_INFO
    }
}
