/*
 * An exception type that records an optional HTTP status code, the request URL and the response
 * body, with a generic factory that builds any subclass and fills in these fields.
 */
using System;

namespace QUALARA.Mobile.App.Apis.VRS.Api.Exceptions;

public class VehicleRegistrationServiceException : Exception
{
    public int? HttpStatusCode { get; internal set; }
    public string RequestUrl { get; internal set; }
    public string ResponseContent { get; internal set; }

    public VehicleRegistrationServiceException()
    {

    }

    public VehicleRegistrationServiceException(string message)
        : base(message) { }

    public VehicleRegistrationServiceException(string message, Exception innerException)
        : base(message, innerException) { }

    /// <summary>
    /// A blank or whitespace-only detail string adds no inner exception.
    /// </summary>
    internal static VehicleRegistrationServiceException Create<T>(string message, string requestUrl, string responseContent, string detailedInformation = null, int? httpStatusCode = null) where T : VehicleRegistrationServiceException
    {
        Exception detailedException = null;
        if (!string.IsNullOrWhiteSpace(detailedInformation))
        {
            detailedException = new Exception(detailedInformation);
        }

        // T needs a public constructor taking a message and an inner exception, or this call
        // throws at run time.
        var result = (T)Activator.CreateInstance(typeof(T), new object[] { message, detailedException });
        // When no status code is passed, any value that T's constructor set is kept.
        result.HttpStatusCode = httpStatusCode ?? result.HttpStatusCode;
        result.RequestUrl = requestUrl;
        result.ResponseContent = responseContent;
        return result;
    }
}
