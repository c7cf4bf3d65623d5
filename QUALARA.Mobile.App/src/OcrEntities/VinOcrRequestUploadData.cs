/*
 * Plate request fields plus a VIN image passed as a string.
 */
namespace QUALARA.Mobile.App.OcrEntities
{
    public class VinOcrRequestUploadData : NumberplateRequestData
    {
        public VinOcrRequestUploadData()
        {
        }

        public string ImageBytes { get; set; }
    }
}
