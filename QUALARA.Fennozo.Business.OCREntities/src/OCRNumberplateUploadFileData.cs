/*
 * File data variant for form uploads, where ASP.NET Core model binding fills File from the form
 * field named "file", alongside the inherited fields.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class OCRNumberplateUploadFileData : OCRNumberplateFileData
    {
        public OCRNumberplateUploadFileData()
        {
        }

        /// <summary>
        /// conpared to uppercase bytearray
        /// </summary>
        [FromForm(Name = "file")]
        public IFormFile File { get; set; }
    }
}
