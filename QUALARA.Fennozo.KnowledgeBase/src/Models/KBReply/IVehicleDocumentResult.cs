/*
 * Reply to a vehicle documents request: contact address, error code and document list.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Models.KBReply
{
    public interface IVehicleDocumentResult
    {
        string ContactEmail { get; set; }

        int? Error { get; set; }

        Results<KBDocument> KBDocuments { get; set; }
    }
}
