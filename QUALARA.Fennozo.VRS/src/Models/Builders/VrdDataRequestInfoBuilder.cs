/*
 * Holds a VrdRequestInfo and request settings, exposes them through getters, and in Build hands
 * the whole builder to the VrdDataRequestInfo constructor. The setters overwrite a value and
 * return this for chaining; values never set read back as null.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VrdDataRequestInfoBuilder
    {
        private VrdRequestInfo _vrdRequestInfo;
        private VehicleRequestSettings _vehicleRequestSettings;

        public VrdRequestInfo GetVrdRequestInfo()
        {
            return _vrdRequestInfo;
        }

        public VehicleRequestSettings GetVrdRequestSettings()
        {
            return _vehicleRequestSettings;
        }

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

        /// <summary>
        /// Each call passes this same builder, so setter calls made later change what the next
        /// Build receives.
        /// </summary>
        public VrdDataRequestInfo Build()
        {
            return new VrdDataRequestInfo(this);
        }

    }
}
