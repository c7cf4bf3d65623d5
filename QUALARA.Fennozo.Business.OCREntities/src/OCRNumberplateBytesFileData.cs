/*
 * File data variant that carries the image as a string on top of the shared identifier and
 * location fields.
 */
namespace QUALARA.Fennozo.Business.OCREntities
{
    public class OCRNumberplateBytesFileData : OCRNumberplateFileData
    {
        public OCRNumberplateBytesFileData()
        {
        }

        /// <summary>
        /// to uppercase bytearray
        /// </summary>
        public string ImageBytes { get; set; }
    }
}
