/*
 * Contract for number plate recognition. Two overloads take upload data and two take encoded data.
 * Each pair returns either the general result or the Austria result, asynchronously and with an
 * optional cancellation token. OCRServiceApi implements it, and OCRServiceClient exposes it as
 * Numberplate.
 */
using QUALARA.Fennozo.Business.OCREntities;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Api
{
    public interface INumberplateApi
    {
        Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
        Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
        Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestEncodedData numberplateRequestEncodedData, CancellationToken cancellationToken = default(CancellationToken));
        Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
    }
}
