/*
 * Contract for VIN recognition: posts the upload data and returns the recognised VIN results as a
 * list.
 */
using QUALARA.Fennozo.Business.OCREntities;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Api
{
    public interface IVinApi
    {
        Task<List<VinOcrResult>> RetrieveVinOcrAsync(VinOcrRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
    }
}
