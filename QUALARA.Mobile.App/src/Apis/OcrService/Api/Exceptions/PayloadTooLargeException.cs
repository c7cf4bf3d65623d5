/*
 * Exception for HTTP 413 responses. Both constructors fix HttpStatusCode at 413, and OCRServiceApi
 * uses it when the posted body is too large.
 */
using System;

namespace QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions
{
    public class PayloadTooLargeException : ServiceException
    {
        public PayloadTooLargeException(string message) : base(message)
        {
            HttpStatusCode = 413;
        }

        public PayloadTooLargeException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 413;
        }
    }
}
