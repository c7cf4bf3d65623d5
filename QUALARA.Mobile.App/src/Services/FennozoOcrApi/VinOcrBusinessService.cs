/*
 * Sends a photo to the VIN OCR service, filling the shared request header with the configured app
 * country instead of a chosen one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Mobile.App.Models;

namespace QUALARA.Mobile.App.Services.FennozoOcrApi
{
    public class VinOcrBusinessService : IVinOcrBusinessService
    {
        /// <summary>
        /// Sends the photo Base64-encoded; the service answers with VIN candidates and their
        /// confidence.
        /// </summary>
        public Task<List<VinOcrResult>> GetVinResults(Stream image)
        {
            // The stream is read to its end from its current position before the bytes are
            // Base64-encoded.
            var data = OcrRequestData.Fill(new VinOcrRequestUploadData { ImageBytes = Convert.ToBase64String(OcrRequestData.ReadAll(image)) },
                SystemSettings.Instance.QUALARA_Country);
            return OcrRequestData.CreateClient().Vin.RetrieveVinOcrAsync(data);
        }
    }
}
