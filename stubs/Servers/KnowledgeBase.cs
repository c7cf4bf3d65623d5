// Part of the replacement servers (stubs/Servers): the knowledge base that 014 posts its JSON request
// ({"RecID":..,"LngID":..,"User":{..}}) to, directly (KnowledgebaseService/KnowledgebaseService/
// vehicleDocuments) or through the gateway (/QUALARAProxyService/KnowledgebaseService/vehicleDocuments).
// The documents of the asked rec_id come from data/kb/documents.json; the XML reply is 014's
// VehicleDocumentResult.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.KnowledgeBase.Models.KBReply;

namespace QUALARA.Stubs.Servers
{
    public static class KnowledgeBase
    {
        public class Store
        {
            public string ContactEmail;
            public Dictionary<string, List<KBDocument>> Documents;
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
            List<KBDocument> documents = null;
            store.Documents?.TryGetValue(recId, out documents);
            var result = new VehicleDocumentResult { ContactEmail = store.ContactEmail, Error = 0, KBDocuments = new Results<KBDocument>() };
            foreach (var document in documents ?? new List<KBDocument>())
            {
                result.KBDocuments.Add(new KBDocument { FileGroup = document.FileGroup, Url = Reply.Expand(document.Url, request) });
            }
            return Reply.Xml(result);
        }
    }
}
