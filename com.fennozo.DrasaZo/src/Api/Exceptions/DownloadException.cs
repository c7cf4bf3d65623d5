using System;

namespace com.fennozo.DrasaZo.Api.Exceptions
{
    /// <summary>
    /// Base of the download exceptions: carries the HTTP status, the request URL and the raw
    /// response body of a failed download request.
    /// </summary>
    public class DownloadException : Exception
    {
        public int? HttpStatusCode { get; internal set; }
        public string RequestUrl { get; internal set; }
        public string ResponseContent { get; internal set; }

        public DownloadException() { }

        public DownloadException(string message) : base(message) { }

        public DownloadException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Creates a T through its (string) constructor, which sets the status of its type.
        /// </summary>
        internal static DownloadException CreateException<T>(string message, string requestUrl, string responseContent) where T : DownloadException
        {
            var result = (T)Activator.CreateInstance(typeof(T), message);
            result.RequestUrl = requestUrl;
            result.ResponseContent = responseContent;
            return result;
        }
    }
}
