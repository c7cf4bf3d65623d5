/*
 * Self-typed base holding the registration info and request settings that each vehicle request
 * builder combines in Build.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public abstract class VehicleRequestInfoBuilder<TVehicleRequestInfo, TVehicleRequestInfoBuilder>
        where TVehicleRequestInfo : VehicleRequestInfo
        where TVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<TVehicleRequestInfo, TVehicleRequestInfoBuilder>
    {
        /// <summary>
        /// Set to this in the constructor and returned by the setters typed as the derived builder;
        /// the cast throws InvalidCastException if a subclass declares a different builder type.
        /// </summary>
        protected TVehicleRequestInfoBuilder _builderInstance;
        /// <summary>
        /// The private setter lets derived builders read these values, while only the virtual
        /// setters below can change them.
        /// </summary>
        protected RegistrationInfo _vehicleRegistrationInfo { get; private set; }
        protected VehicleRequestSettings _vehicleRequestSettings { get; private set; }

        public VehicleRequestInfoBuilder()
        {
            _builderInstance = (TVehicleRequestInfoBuilder)this;
        }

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

        public abstract TVehicleRequestInfo Build();
    }
}
