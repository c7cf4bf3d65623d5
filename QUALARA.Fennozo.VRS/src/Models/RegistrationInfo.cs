/*
 * Base for the registration part of a vehicle request. The plate or VIN text is given once to the
 * constructor and kept in an XmlIgnore property. Subclasses expose that text under their own
 * element names.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public abstract class RegistrationInfo
    {
        [XmlIgnore]
        protected string _vehicleRegistration { get; private set; }

        public RegistrationInfo(string vehicleRegistration)
        {
            _vehicleRegistration = vehicleRegistration;
        }

        public XElement GenerateXElement()
        {
            return XElementExtension.ToXElement(this);
        }
    }
}
