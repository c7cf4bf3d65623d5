/*
 * An exception that records the HTTP status, request URL and response body of a failed call. The
 * internal Create factory builds any subclass by reflection and fills those properties.
 */
using System;

namespace QUALARA.Fennozo.VRS.Api.Exceptions
{
    public class VehicleRegistrationServiceException : Exception
    {
        public int? HttpStatusCode { get; internal set; }
        public string RequestUrl { get; internal set; }
        public string ResponseContent { get; internal set; }

        public VehicleRegistrationServiceException()
        {
        }

        public VehicleRegistrationServiceException(string message) : base(message)
        {
        }

        public VehicleRegistrationServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        internal static VehicleRegistrationServiceException Create<T>(string message, string requestUrl, string responseContent, string detailedInformation = null, int? httpStatusCode = null) where T : VehicleRegistrationServiceException
        {
            Exception innerException = null;
            // Null, empty or whitespace-only detail text leaves the inner exception null.
            if (!string.IsNullOrWhiteSpace(detailedInformation))
            {
                innerException = new Exception(detailedInformation);
            }
            // T needs a public constructor taking a message and an inner exception, or
            // CreateInstance throws.
            var exception = (T)Activator.CreateInstance(typeof(T), message, innerException);
            // If no status code is passed, this keeps any value the subclass constructor already
            // set.
            exception.HttpStatusCode = httpStatusCode ?? exception.HttpStatusCode;
            exception.RequestUrl = requestUrl;
            exception.ResponseContent = responseContent;
            return exception;
        }
    }
}
