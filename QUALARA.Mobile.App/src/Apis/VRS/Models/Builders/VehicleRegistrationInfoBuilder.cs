/*
 * Generic base for registration info builders. It stores the registration string that every
 * derived Build passes on. SetVehicleRegistration returns the concrete builder type, so the
 * derived setters can follow in the same chain.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public abstract class VehicleRegistrationInfoBuilder<TVehicleRegistrationInfo, TVehicleRegistrationInfoBuilder>
    where TVehicleRegistrationInfo: RegistrationInfo
    where TVehicleRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<TVehicleRegistrationInfo, TVehicleRegistrationInfoBuilder>
{
    protected string _vehicleRegistration;

    private readonly TVehicleRegistrationInfoBuilder _builderInstance;

    /// <summary>
    /// The cast throws InvalidCastException unless the second type argument is the derived
    /// builder's own type.
    /// </summary>
    public VehicleRegistrationInfoBuilder() => _builderInstance = (TVehicleRegistrationInfoBuilder)this;

    public abstract TVehicleRegistrationInfo Build();

    public TVehicleRegistrationInfoBuilder SetVehicleRegistration(string vehicleRegistration)
    {
        _vehicleRegistration = vehicleRegistration;

        return _builderInstance;
    }
}
