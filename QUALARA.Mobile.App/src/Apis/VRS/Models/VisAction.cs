namespace QUALARA.Mobile.App.Apis.VRS.Models;

/// <summary>
/// Enumeration to identify the type of request action
/// </summary>
public enum VisAction
{
    /// <summary>License plate</summary>
    LicensePlate = 1,

    /// <summary>Vin</summary>
    Vin
}
