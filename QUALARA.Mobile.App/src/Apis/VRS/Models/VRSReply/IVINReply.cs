namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Represent a VIN reply
/// </summary>
public interface IVINReply : IVehicleReply
{
    /// <summary>
    /// Gets or sets the vin information from the VRS service
    /// </summary>
    VINInfo VINInfo { get; set; }
}
