/*
 * Abstract base for country-specific custom request settings, rooted as custom_settings in the
 * service namespace. Its virtual GenerateXElement hands the instance to
 * XElementExtension.ToXElement.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_CUSTOM_SETTINGS, Namespace = Constants.XNAMESPACE)]
    public abstract class CustomSettings
    {
        public virtual XElement GenerateXElement()
        {
            return XElementExtension.ToXElement(this);
        }
    }
}
