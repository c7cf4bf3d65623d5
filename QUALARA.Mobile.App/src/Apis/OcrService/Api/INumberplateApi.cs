/*
 * Declares number-plate OCR calls for two input forms, an upload-data object or an encoded-data
 * object, each giving either a general result or an Austria-specific result type. Every method's
 * cancellation token defaults to none, so callers may omit it.
 */
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.OcrEntities;

namespace QUALARA.Mobile.App.Apis.OcrService.Api
{
    public interface INumberplateApi
    {
        Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));

        Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken));

        Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestEncodedData numberplateRequestEncodedData, CancellationToken cancellationToken = default(CancellationToken));

        Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken));
    }
}
