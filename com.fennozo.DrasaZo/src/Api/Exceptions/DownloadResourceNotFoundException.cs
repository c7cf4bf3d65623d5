/*
 * Download failure for HTTP 404 Not Found; both constructors pass the message, and the inner
 * exception if given, to DownloadException, then set HttpStatusCode to 404.
 */
using System;

namespace com.fennozo.DrasaZo.Api.Exceptions
{
    public class DownloadResourceNotFoundException : DownloadException
    {
        public DownloadResourceNotFoundException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.NotFound;
        }

        public DownloadResourceNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.NotFound;
        }
    }
}
