/*
 * Exception for knowledge base service failures that can carry the HTTP status, request URL and
 * response body, filled in by a generic factory for any subclass.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Api.Exceptions
{
    public class KnowledgeBaseServiceException : Exception
    {
        public KnowledgeBaseServiceException(string message)
            : base(message)
        {
        }

        public KnowledgeBaseServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Null when no status code was given to the factory or set by the subclass.
        /// </summary>
        public int? HttpStatusCode { get; internal set; }
        public string RequestUrl { get; internal set; }
        public string ResponseContent { get; internal set; }

        internal static KnowledgeBaseServiceException Create<T>(string message,
            string requestUrl, string responseContent, int? httpStatusCode = null) where T: KnowledgeBaseServiceException
        {
            // Needs a public constructor of T taking just the message string; Activator throws at
            // run time otherwise.
            var instance = (T) Activator.CreateInstance(typeof(T), message);
            // A null argument keeps whatever status the subclass constructor set, while a given
            // value overrides it.
            instance.HttpStatusCode = httpStatusCode ?? instance.HttpStatusCode;
            instance.RequestUrl = requestUrl;
            instance.ResponseContent = responseContent;
            return instance;
        }
    }
}
