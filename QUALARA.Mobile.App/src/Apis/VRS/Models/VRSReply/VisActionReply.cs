using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Enumeration to identify the type of request action
/// </summary>
public enum VisActionReply
{
    /// <summary>License plate</summary>
    [XmlEnum("LicensePlate")]
    LicensePlate = 1,

    /// <summary>Vin</summary>
    [XmlEnum("Vin")]
    Vin
}
