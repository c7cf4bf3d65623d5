/*
 * Collects a registration ID and a VRD version string, then passes the builder itself to the
 * VrdRequestInfo constructor; the getters expose both values, which are null until set.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VrdRequestInfoBuilder
    {
        private string _registrationId;
        private string _vrdVersion;

        public string GetRegistrationId()
        {
            return _registrationId;
        }

        public string GetVrdVersion()
        {
            return _vrdVersion;
        }

        public VrdRequestInfoBuilder SetRegistrationId(string registrationId)
        {
            _registrationId = registrationId;
            return this;
        }

        public VrdRequestInfoBuilder SetVrdVersion(string vrdVersion)
        {
            _vrdVersion = vrdVersion;
            return this;
        }

        public VrdRequestInfo Build()
        {
            return new VrdRequestInfo(this);
        }

    }
}
