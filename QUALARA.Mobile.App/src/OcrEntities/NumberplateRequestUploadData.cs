/*
 * Plate request data plus the image file as a raw byte array.
 */
namespace QUALARA.Mobile.App.OcrEntities;

public class NumberplateRequestUploadData : NumberplateRequestData
{
    public NumberplateRequestUploadData()
    {
    }

    public byte[] File { get; set; }
}
