/*
 * Plate request data plus the image carried as a string in ImageBytes.
 */
namespace QUALARA.Mobile.App.OcrEntities
{
    public class NumberplateRequestEncodedData : NumberplateRequestData
    {
        public NumberplateRequestEncodedData()
        {
        }

        public string ImageBytes { get; set; }
    }
}
