/*
 * Generic base that collects a RegistrationInfo and a VehicleRequestSettings for derived request
 * info builders. Each setter returns the concrete builder through the self-typed instance stored
 * in the constructor. Derived Build methods read both values from the protected properties;
 * nothing is validated, so unset values are null.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public abstract class VehicleRequestInfoBuilder<TVehicleRequestInfo, TVehicleRequestInfoBuilder>
    where TVehicleRequestInfo : VehicleRequestInfo
    where TVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<TVehicleRequestInfo, TVehicleRequestInfoBuilder>
{
    protected TVehicleRequestInfoBuilder _builderInstance;

    protected RegistrationInfo _vehicleRegistrationInfo { get; private set; }
    protected VehicleRequestSettings _vehicleRequestSettings { get; private set; }

    public VehicleRequestInfoBuilder() => _builderInstance = (TVehicleRequestInfoBuilder)this;

    public abstract TVehicleRequestInfo Build();

    public virtual TVehicleRequestInfoBuilder SetVehicleRegistrationInfo(RegistrationInfo vehicleRegistrationInfo)
    {
        _vehicleRegistrationInfo = vehicleRegistrationInfo;

        return _builderInstance;
    }

    public virtual TVehicleRequestInfoBuilder SetVehicleRequestSettings(VehicleRequestSettings vehicleRequestSettings)
    {
        _vehicleRequestSettings = vehicleRequestSettings;

        return _builderInstance;
    }
};
