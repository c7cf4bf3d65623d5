namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// The user's answer to a missing permission.
    /// </summary>
    public enum MissingPermissionAction
    {
        Cancel,
        GoToAndroidPermissions,
        TurnOffSetting
    }
}
