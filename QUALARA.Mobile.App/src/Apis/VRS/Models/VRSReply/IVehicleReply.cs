namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// This interface encapsulates the data every VRS service response has.
/// </summary>
public interface IVehicleReply
{
    /// <summary>Gets or sets the settings object which contains information about the requested action and country</summary>
    Settings Settings { get; set; }
}
