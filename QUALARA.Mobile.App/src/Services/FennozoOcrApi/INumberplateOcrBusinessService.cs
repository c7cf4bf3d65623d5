using System.IO;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Services.FennozoOcrApi
{
    /// <summary>
    /// Reads a licence plate from a photo through the OCR service; null when nothing matched.
    /// </summary>
    public interface INumberplateOcrBusinessService
    {
        Task<NumberplateOCRMatchViewModel> GetNumberplateResults(Stream image, QUALARACountry country, CancellationToken cancellationToken = default);
    }
}
