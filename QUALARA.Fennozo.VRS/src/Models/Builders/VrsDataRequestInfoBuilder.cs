/*
 * Collects a client license string and a start time, then passes the builder itself to the
 * VrsDataRequestInfo constructor, with both values readable through the getters.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VrsDataRequestInfoBuilder
    {
        private string _clientLicense;
        /// <summary>
        /// Read by GetStartTime and written by SetStartTime; it is DateTime.MinValue if never set.
        /// </summary>
        private System.DateTime _from;

        public string GetClientLicense()
        {
            return _clientLicense;
        }

        public System.DateTime GetStartTime()
        {
            return _from;
        }

        public VrsDataRequestInfoBuilder SetClientLicense(string clientLicense)
        {
            _clientLicense = clientLicense;
            return this;
        }

        public VrsDataRequestInfoBuilder SetStartTime(System.DateTime from)
        {
            _from = from;
            return this;
        }

        public VrsDataRequestInfo Build()
        {
            return new VrsDataRequestInfo(this);
        }

    }
}
