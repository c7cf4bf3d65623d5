using System.IO;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Services.FennozoOcrApi
{
    public class NumberplateOcrBusinessService : INumberplateOcrBusinessService
    {
        /// <summary>
        /// Austrian plates go to the Austrian recogniser, whose best match carries the candidate
        /// plates; every other country gets the plain best match.
        /// </summary>
        public async Task<NumberplateOCRMatchViewModel> GetNumberplateResults(Stream image, QUALARACountry country, CancellationToken cancellationToken = default)
        {
            var data = OcrRequestData.Fill(new NumberplateRequestUploadData { File = OcrRequestData.ReadAll(image) }, country);
            var client = OcrRequestData.CreateClient();
            if (country == QUALARACountry.CNTR_AUT)
            {
                return (await client.Numberplate.RetrieveAustriaOCRAsync(data, cancellationToken))?.TakeBestMatch();
            }
            return (await client.Numberplate.RetrieveAsync(data, cancellationToken))?.TakeBestMatch();
        }
    }
}
