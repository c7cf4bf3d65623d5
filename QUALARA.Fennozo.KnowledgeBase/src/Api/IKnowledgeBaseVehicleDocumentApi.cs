/*
 * Contract for fetching vehicle documents; KnowledgeBaseApi implements it and
 * FennozoKnowledgeBaseClient exposes it as VehicleDocument.
 */
using QUALARA.Fennozo.KnowledgeBase.Models;
using QUALARA.Fennozo.KnowledgeBase.Models.KBReply;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.KnowledgeBase.Api
{
    public interface IKnowledgeBaseVehicleDocumentApi
    {
        Task<IVehicleDocumentResult> GetKnowledgeBaseDocuments(IKnowledgeBaseRequestInfo knowledgeBaseRequestInfo);
    }
}
