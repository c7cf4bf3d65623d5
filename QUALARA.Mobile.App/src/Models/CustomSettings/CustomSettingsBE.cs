/*
 * Holds user, organisation and target organisation identifiers that XmlSerializer reads from and
 * writes to a CustSet root element. Each string property is bound to the short child element named
 * in its attribute, such as UsrId.
 */
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Models.CustomSettings
{
    [XmlRoot(ElementName = "CustSet")]
    public class CustomSettingsBE
    {
        [XmlElement("UsrNatId")]
        public string UserNationalId { get; set; }

        [XmlElement("UsrId")]
        public string UserId { get; set; }

        [XmlElement("OrgCompId")]
        public string OrganisationCompanyId { get; set; }

        [XmlElement("OrgId")]
        public string OrganisationId { get; set; }

        [XmlElement("TrgOrgCompId")]
        public string TargetOrganisationCompanyId { get; set; }

        [XmlElement("TrgOrdId")]
        public string TargetOrganisationId { get; set; }
    }
}
