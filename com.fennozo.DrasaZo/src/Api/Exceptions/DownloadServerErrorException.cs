/*
 * Download failure for HTTP 500 Internal Server Error; both constructors pass the message, and the
 * inner exception if given, to DownloadException, then set HttpStatusCode to 500.
 */
using System;

namespace com.fennozo.DrasaZo.Api.Exceptions
{
    public class DownloadServerErrorException : DownloadException
    {
        public DownloadServerErrorException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }

        public DownloadServerErrorException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
