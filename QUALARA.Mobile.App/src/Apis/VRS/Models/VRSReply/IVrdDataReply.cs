namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Represent a reply with embedded VRD data
/// </summary>
public interface IVrdDataReply : IVehicleReply
{
    /// <summary>
    /// Gets or sets the vrd data information from the VRS service
    /// </summary>
    VrdDataInfo VrdDataInfo { get; set; }

}
