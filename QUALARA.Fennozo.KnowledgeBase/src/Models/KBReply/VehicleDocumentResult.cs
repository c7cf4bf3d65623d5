/*
 * XML shape of a vehicle documents reply. XmlSerializer matches it by the XmlRoot name and
 * namespace and by the property names. It ignores the DataContract and DataMember attributes,
 * which only matter to other serializers.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace QUALARA.Fennozo.KnowledgeBase.Models.KBReply
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "VehicleDocumentResult", IsNullable = false, Namespace = "http://schemas.datacontract.org/2004/07/com.fennozo.KnowledgebaseServiceInterface")]
    [DataContract]
    public class VehicleDocumentResult : IVehicleDocumentResult
    {
        public string ContactEmail { get; set; }

        public int? Error { get; set; }

        [DataMember(Name = "KBDocuments")]
        public Results<KBDocument> KBDocuments { get; set; }
    }
}
