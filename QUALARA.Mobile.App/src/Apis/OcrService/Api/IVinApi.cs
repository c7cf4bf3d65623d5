/*
 * Declares VIN OCR on uploaded data, returning a list of results, with an optional cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.OcrEntities;

namespace QUALARA.Mobile.App.Apis.OcrService.Api
{
    public interface IVinApi
    {
        Task<List<VinOcrResult>> RetrieveVinOcrAsync(VinOcrRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
    }
}
