using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using QUALARA.Fennozo.Business.OCREntities;

namespace QUALARA.Mobile.App.Services.FennozoOcrApi
{
    /// <summary>
    /// Reads VIN candidates from a photo through the OCR service.
    /// </summary>
    public interface IVinOcrBusinessService
    {
        Task<List<VinOcrResult>> GetVinResults(Stream image);
    }
}
