/*
 * Exception for HTTP 401 responses. Both constructors fix HttpStatusCode at 401, and OCRServiceApi
 * uses it when the credentials are rejected.
 */
using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions
{
    public class UnauthorizedException : ServiceException
    {
        public UnauthorizedException(string message) : base(message)
        {
            HttpStatusCode = 401;
        }

        public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 401;
        }
    }
    
}
