/*
 * Request data that adds an image as a string to the shared request fields, like the encoded
 * variant.
 */
namespace QUALARA.Fennozo.Business.OCREntities
{
    public class VinOcrRequestUploadData : NumberplateRequestData
    {
        public VinOcrRequestUploadData()
        {
        }

        /// <summary>
        /// to uppercase bytearray
        /// </summary>
        public string ImageBytes { get; set; }
    }
}
