/*
 * Exception for HTTP 503 responses. Both constructors fix HttpStatusCode at 503, and OCRServiceApi
 * uses it when the service is unavailable.
 */
using System;

namespace QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions
{
    public class UnavailableException : ServiceException
    {
        public UnavailableException(string message) : base(message)
        {
            HttpStatusCode = 503;
        }

        public UnavailableException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 503;
        }
    }
}
