/*
 * Self-typed base that stores the registration string shared by every registration-info builder.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public abstract class VehicleRegistrationInfoBuilder<TVehicleRegistrationInfo, TVehicleRegistrationInfoBuilder>
        where TVehicleRegistrationInfo : RegistrationInfo
        where TVehicleRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<TVehicleRegistrationInfo, TVehicleRegistrationInfoBuilder>
    {
        private readonly TVehicleRegistrationInfoBuilder _builderInstance;

        /// <summary>
        /// Protected so that each derived Build can pass it to its own constructor.
        /// </summary>
        protected string _vehicleRegistration;

        public VehicleRegistrationInfoBuilder()
        {
            _builderInstance = (TVehicleRegistrationInfoBuilder)this;
        }

        /// <summary>
        /// Returns the derived builder type, so chaining keeps subclass setters visible; for
        /// example, new
        /// LicensePlateRegistrationInfoBuilderUS().SetVehicleRegistration("X").SetUSAState("Y")
        /// compiles.
        /// </summary>
        public TVehicleRegistrationInfoBuilder SetVehicleRegistration(string vehicleRegistration)
        {
            _vehicleRegistration = vehicleRegistration;

            return _builderInstance;
        }

        public abstract TVehicleRegistrationInfo Build();
    }
}
