/*
 * Builds the complete XML request document for a vehicle lookup. The root element's name and
 * namespace come from the runtime subclass's XmlRoot attribute; without one, the type name and
 * XNAMESPACE_DEFAULT are used. The registration info element and then the settings element are
 * appended as children of the root, in that order. Both property setters ignore null, so once an
 * object is constructed its parts can be replaced but never cleared.
 */
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS.Models.Builders;
using QUALARA.Mobile.App.Apis.VRS.Models.CustomAttributes;
using QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    public abstract class VehicleRequestInfo
    {
        private RegistrationInfo _vehicleRegistrationInfo;
        private VehicleRequestSettings _vehicleRequestSettings;

        /// <summary>
        /// Neither argument is null-checked here, but GenerateVehicleRequestDocument calls
        /// GenerateXElement on both directly, so both must be non-null.
        /// </summary>
        public VehicleRequestInfo(RegistrationInfo vehicleRegistrationInfo, VehicleRequestSettings vehicleRequestSettings)
        {
            _vehicleRegistrationInfo = vehicleRegistrationInfo;
            _vehicleRequestSettings = vehicleRequestSettings;
        }

        public RegistrationInfo VehicleRegistrationInfo
        {
            get { return _vehicleRegistrationInfo; }
            // Internal setter; assigning null is silently ignored and keeps the previous value.
            internal set
            {
                if (value != null)
                {
                    _vehicleRegistrationInfo = value;
                }
            }
        }

        public VehicleRequestSettings VehicleRequestSettings
        {
            get { return _vehicleRequestSettings; }
            // Public setter; assigning null is silently ignored and keeps the previous value.
            set
            {
                if (value != null)
                {
                    _vehicleRequestSettings = value;
                }
            }
        }

        /// <summary>
        /// XDocument.ToString leaves out the XML declaration, so callers that need it should write
        /// the document from GenerateVehicleRequestDocument instead.
        /// </summary>
        public virtual string GenerateXml()
        {
            return GenerateVehicleRequestDocument().ToString();
        }

        protected internal virtual XDocument GenerateVehicleRequestDocument()
        {
            XDocument vehicleRequestDoc = null;
            XElement vehicleRequestXElement = null;
            XElement vehicleRegistrationInfoXElement = null;
            XElement vehicleRequestSettingsXElement = null;
            XmlRootAttribute xmlRootAttribute = null;

            string rootName = string.Empty;
            XNamespace xNamespace = null;

            // Create XML document
            vehicleRequestDoc = new XDocument(
             new XDeclaration("1.0", "UTF-8", "yes")
             );

            // GetType returns the runtime subclass, so the subclass's attribute decides the root
            // element; for example, a subclass named Foo with no XmlRoot gets a root <Foo> in the
            // XMLSchema-instance namespace.
            var typeThing = this.GetType();
            xmlRootAttribute = typeThing.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;
            if (xmlRootAttribute != null)
            {
                rootName = xmlRootAttribute.ElementName;
                xNamespace = xmlRootAttribute.Namespace;
            }
            else
            {
                rootName = typeThing.Name;
                xNamespace = Constants.XNAMESPACE_DEFAULT;
            }

            vehicleRequestXElement = new XElement(xNamespace + rootName);

            if (vehicleRequestXElement != null)
            {
                vehicleRequestDoc.Add(vehicleRequestXElement);
            }

            // Add the registration info.
            vehicleRegistrationInfoXElement = _vehicleRegistrationInfo.GenerateXElement();
            // The registration element is added before the settings element, which sets the child
            // order in the request.
            if(vehicleRegistrationInfoXElement != null)
            {
                vehicleRequestXElement.Add(vehicleRegistrationInfoXElement);
            }

            // Add the vehicle request settings.
            vehicleRequestSettingsXElement = _vehicleRequestSettings.GenerateXElement();
            if (vehicleRequestSettingsXElement != null)
            {
                vehicleRequestXElement.Add(vehicleRequestSettingsXElement);
            }

            return vehicleRequestDoc;
        }
    }
}
