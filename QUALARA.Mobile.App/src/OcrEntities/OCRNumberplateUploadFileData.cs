/*
 * Plate file data whose image arrives as an uploaded form file, bound from the form field named
 * "file".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace QUALARA.Mobile.App.OcrEntities;

public class OCRNumberplateUploadFileData : OCRNumberplateFileData
{
    public OCRNumberplateUploadFileData()
    {
    }

    [FromForm(Name = "file")] public IFormFile File { get; set; }
}
