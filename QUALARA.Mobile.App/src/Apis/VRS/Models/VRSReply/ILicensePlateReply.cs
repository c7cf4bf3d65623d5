namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Represent a license plate reply
/// </summary>
public interface ILicensePlateReply : IVehicleReply
{
    /// <summary>Gets or sets the license plate information from the VRS service</summary>
    LicensePlateInfo LicensePlateInfo { get; set; }
}
