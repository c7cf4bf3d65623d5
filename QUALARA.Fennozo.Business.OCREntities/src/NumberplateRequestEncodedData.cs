/*
 * Request data that adds an image carried as a string to the shared request fields.
 */
namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateRequestEncodedData : NumberplateRequestData
    {
        public NumberplateRequestEncodedData()
        {
        }

        /// <summary>
        /// to uppercase bytearray
        /// </summary>
        public string ImageBytes { get; set; }
    }
}
