/*
 * Two request types pass their registration info and settings unchanged to VehicleRequestInfo and
 * differ only in the XML root element they serialize under, in one shared namespace.
 */
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models;

[XmlRoot(ElementName = "lp_request", Namespace = "http://schemas.fennozo.com/service")]
public class LicensePlateVehicleRequestInfo : VehicleRequestInfo
{
    public LicensePlateVehicleRequestInfo(
        RegistrationInfo vehicleRegistrationInfo,
        VehicleRequestSettings vehicleRequestSettings)
        : base(vehicleRegistrationInfo, vehicleRequestSettings)
    {
    }
}

/// <summary>
/// Same constructor shape as the lp_request type; only the vc_request root name tells the two apart
/// in XML.
/// </summary>
[XmlRoot(ElementName = "vc_request", Namespace = "http://schemas.fennozo.com/service")]
public class VINVehicleRequestInfo : VehicleRequestInfo
{
    public VINVehicleRequestInfo(
        RegistrationInfo vehicleRegistrationInfo,
        VehicleRequestSettings vehicleRequestSettings)
        : base(vehicleRegistrationInfo, vehicleRequestSettings)
    {
    }
}
