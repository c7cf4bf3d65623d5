/*
 * Download failure for HTTP 416 Range Not Satisfiable; both constructors pass the message, and the
 * inner exception if given, to DownloadException, then set HttpStatusCode to 416.
 */
using System;

namespace com.fennozo.DrasaZo.Api.Exceptions
{
    public class DownloadRangeNotSatisfiableException : DownloadException
    {
        public DownloadRangeNotSatisfiableException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.RequestedRangeNotSatisfiable;
        }

        public DownloadRangeNotSatisfiableException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.RequestedRangeNotSatisfiable;
        }
    }
}
