/*
 * Download failure for HTTP 400 Bad Request; both constructors pass the message, and the inner
 * exception if given, to DownloadException, then set HttpStatusCode to 400.
 */
using System;

namespace com.fennozo.DrasaZo.Api.Exceptions
{
    public class DownloadBadRequestException : DownloadException
    {
        public DownloadBadRequestException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }

        public DownloadBadRequestException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
    }
}
