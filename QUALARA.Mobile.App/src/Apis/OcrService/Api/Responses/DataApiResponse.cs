/*
 * Envelope that every OCR response is first parsed into; Data holds the actual payload.
 */
namespace QUALARA.Mobile.App.Apis.OcrService.Api.Responses
{
    internal class DataApiResponse
    {
        public object Data { get; set; }
    }
}
