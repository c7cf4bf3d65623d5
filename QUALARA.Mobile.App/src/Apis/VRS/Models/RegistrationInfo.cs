/*
 * Stores the registration string that subclasses expose under their own element name, and turns
 * the runtime object into an XElement through the ToXElement extension.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    public abstract class RegistrationInfo
    {
        /// <summary>
        /// Has a private setter, so after construction the value can be read only through subclass
        /// properties.
        /// </summary>
        [XmlIgnore]
        protected string _vehicleRegistration { get; private set; }

        public RegistrationInfo(string vehicleRegistration)
        {
            _vehicleRegistration = vehicleRegistration;
        }

        public XElement GenerateXElement()
        {
            return this.ToXElement();
        }
    }
}
