// Part of the replacement servers (stubs/Servers): the knowledge base that 014 posts its JSON request
// ({"RecID":..,"LngID":..,"User":{..}}) to, directly (KnowledgebaseService/KnowledgebaseService/
// vehicleDocuments) or through the gateway (/QUALARAProxyService/KnowledgebaseService/vehicleDocuments).
// The documents of the asked rec_id come from data/kb/documents.json; the XML reply repeats the root
// name, namespace and element names of 014's VehicleDocumentResult.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace QUALARA.Stubs.Servers
{
    public static class KnowledgeBase
    {
        public class Document
        {
            [XmlElement("FileGroup")] public uint? FileGroup { get; set; }
            [XmlElement("URL")] public string Url { get; set; }
        }

        public class Store
        {
            public string ContactEmail;
            public Dictionary<string, List<Document>> Documents;
        }

        public static void Map(WebApplication app, ServerData data)
        {
            app.MapPost("/KnowledgebaseService/KnowledgebaseService/vehicleDocuments", (HttpRequest request) => Handle(request, data));
            app.MapPost("/QUALARAProxyService/KnowledgebaseService/vehicleDocuments", (HttpRequest request) => Handle(request, data));
        }

        private static async Task<IResult> Handle(HttpRequest request, ServerData data)
        {
            JObject body;
            try
            {
                body = JObject.Parse(await Reply.TextAsync(request));
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return Reply.Body("Request is not JSON", "text/plain", 400);
            }

            var recId = (string)body["RecID"];
            if (string.IsNullOrEmpty(recId))
            {
                return Reply.Body("RecID is missing", "text/plain", 400);
            }

            var store = data.ReadJson<Store>("kb/documents.json") ?? new Store();
            List<Document> documents = null;
            store.Documents?.TryGetValue(recId, out documents);
            return Reply.Xml(new VehicleDocumentResult
            {
                ContactEmail = store.ContactEmail,
                Error = 0,
                KBDocuments = (documents ?? new List<Document>()).Select(d => new Document { FileGroup = d.FileGroup, Url = Reply.Expand(d.Url, request) }).ToList()
            });
        }

        [XmlType(AnonymousType = true)]
        [XmlRoot(ElementName = "VehicleDocumentResult", IsNullable = false, Namespace = "http://schemas.datacontract.org/2004/07/com.fennozo.KnowledgebaseServiceInterface")]
        public class VehicleDocumentResult
        {
            public string ContactEmail { get; set; }

            public int? Error { get; set; }

            [XmlArrayItem("KBDocument")]
            public List<Document> KBDocuments { get; set; }
        }
    }
}
