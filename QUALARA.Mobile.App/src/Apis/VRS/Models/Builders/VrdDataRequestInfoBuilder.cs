/*
 * Collects a VrdRequestInfo and a VehicleRequestSettings through chained setters, then hands the
 * builder itself to the VrdDataRequestInfo constructor. The Get methods expose both values, and
 * GetVrdRequestSettings returns the VehicleRequestSettings.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class VrdDataRequestInfoBuilder
{
    VrdRequestInfo _vrdRequestInfo;

    VehicleRequestSettings _vehicleRequestSettings;

    public VrdRequestInfo GetVrdRequestInfo() => _vrdRequestInfo;

    public VehicleRequestSettings GetVrdRequestSettings() => _vehicleRequestSettings;

    public VrdDataRequestInfoBuilder SetVrdRequestInfo(VrdRequestInfo vrdRequestInfo)
    {
        _vrdRequestInfo = vrdRequestInfo;

        return this;
    }

    public VrdDataRequestInfoBuilder SetVrdRequestSettings(VehicleRequestSettings vehicleRequestSettings)
    {
        _vehicleRequestSettings = vehicleRequestSettings;

        return this;
    }

    public VrdDataRequestInfo Build() => new VrdDataRequestInfo(this);
}
