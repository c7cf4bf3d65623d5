/*
 * Exception for HTTP 500 responses. Both constructors fix HttpStatusCode at 500, and OCRServiceApi
 * uses it when the server fails internally.
 */
using System;

namespace QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions
{
    public class InternalServerException : ServiceException
    {
        public InternalServerException(string message) : base(message)
        {
            HttpStatusCode = 500;
        }

        public InternalServerException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 500;
        }
    }
}
