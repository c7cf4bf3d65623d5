/*
 * Exception for HTTP 400 responses. Both constructors fix HttpStatusCode at 400, and OCRServiceApi
 * uses it for bad requests.
 */
using System;

namespace QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions
{
    public class BadRequestException : ServiceException
    {
        public BadRequestException(string message) : base(message)
        {
            HttpStatusCode = 400;
        }

        public BadRequestException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 400;
        }
    }
}
