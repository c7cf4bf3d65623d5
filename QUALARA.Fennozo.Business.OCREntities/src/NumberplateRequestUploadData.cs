/*
 * Request data that adds a raw byte-array file to the shared identifier, locale, country and state
 * fields.
 */
namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateRequestUploadData : NumberplateRequestData
    {
        public NumberplateRequestUploadData()
        {
        }

        /// <summary>
        /// to uppercase bytearray
        /// </summary>
        public byte[] File { get; set; }
    }
}
