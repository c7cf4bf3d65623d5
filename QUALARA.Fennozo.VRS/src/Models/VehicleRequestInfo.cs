/*
 * Base for vehicle lookup requests: it pairs a registration part with a settings part and writes
 * them as one XML document. GenerateVehicleRequestDocument names the root from the concrete
 * subclass's XmlRoot attribute, then adds the registration element, then the settings element.
 * GenerateXml returns that document as text. The setters ignore null, so a part set through them
 * cannot be cleared.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public abstract class VehicleRequestInfo
    {
        RegistrationInfo _vehicleRegistrationInfo;
        VehicleRequestSettings _vehicleRequestSettings;

        public VehicleRequestInfo(RegistrationInfo vehicleRegistrationInfo, VehicleRequestSettings vehicleRequestSettings)
        {
            this._vehicleRegistrationInfo = vehicleRegistrationInfo;
            this._vehicleRequestSettings = vehicleRequestSettings;
        }

        public RegistrationInfo VehicleRegistrationInfo
        {
            get => _vehicleRegistrationInfo;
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
            get => _vehicleRequestSettings;
            set
            {
                if (value != null)
                {
                    _vehicleRequestSettings = value;
                }
            }
        }

        public virtual string GenerateXml()
        {
            // XDocument.ToString leaves out the declaration added below, so the returned text
            // starts at the root element.
            return GenerateVehicleRequestDocument().ToString();
        }

        protected internal virtual XDocument GenerateVehicleRequestDocument()
        {
            XDocument document = null;
            XElement rootElement = null;
            XElement regElement = null;
            XElement settingsElement = null;

            XmlRootAttribute xmlAttribute = null;
            XNamespace defaultNameSpace = null;

            System.Type root;
            String documentRootName = String.Empty;

            document = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

            // GetType gives the runtime subclass, so the root name and namespace come from the
            // derived type's attribute rather than from this abstract class.
            root = this.GetType();
            xmlAttribute = root.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;

            if (xmlAttribute != null)
            {
                documentRootName = xmlAttribute.ElementName;
                defaultNameSpace = xmlAttribute.Namespace;
            }
            else
            {
                // Without an XmlRoot, the type's own name becomes the root, placed in the schema
                // instance namespace.
                documentRootName = root.Name;
                defaultNameSpace = Constants.XNAMESPACE_DEFAULT;
            }
            rootElement = new XElement(defaultNameSpace + documentRootName);

            if (rootElement != null)
            {
                document.Add(rootElement);
            }

            // Used without a null check, so a null registration part passed to the constructor
            // throws here. Adding it before the settings fixes the child order.
            regElement = _vehicleRegistrationInfo.GenerateXElement();

            if (regElement != null)
            {
                rootElement.Add(regElement);
            }

            // The settings part is likewise used unchecked and always ends up after the
            // registration element.
            settingsElement = _vehicleRequestSettings.GenerateXElement();

            if (settingsElement != null)
            {
                rootElement.Add(settingsElement);
            }

            return document;
        }
    }
}
