/*
 * Plate file data with the image as a string in ImageBytes.
 */
namespace QUALARA.Mobile.App.OcrEntities;

public class OCRNumberplateBytesFileData : OCRNumberplateFileData
{
    public OCRNumberplateBytesFileData()
    {
    }

    public string ImageBytes { get; set; }
}
