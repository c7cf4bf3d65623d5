namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Represent a reply with VRS data
/// </summary>
public interface IVrsDataReply
{
    /// <summary>
    /// Gets the Results information from the VRS service
    /// </summary>
    Results<VrsData> Results { get; set; }
}
