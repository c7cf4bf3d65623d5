/*
 * Exceptions carrying the HTTP status, request URL and response body of a failed service call;
 * Create<T> instantiates the given subclass by reflection, wraps any detail text as the inner
 * exception and fills those properties, whose setters only this assembly can use.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Api.Exceptions;

public class ServiceException : Exception
{
    public int? HttpStatusCode { get; internal set; }
    public string RequestUrl { get; internal set; }
    public string ResponseContent { get; internal set; }

    public ServiceException() { }

    public ServiceException(string message) : base(message) { }

    public ServiceException(string message, Exception innerException) : base(message, innerException) { }

    internal static ServiceException Create<T>(string message, string requestUrl, string responseContent, string detailedInformation = null, int? httpStatusCode = null) where T : ServiceException
    {
        Exception detailedException = null;
        if (!string.IsNullOrWhiteSpace(detailedInformation))
        {
            detailedException = new Exception(detailedInformation);
        }

        // T needs a public constructor taking a string and an Exception; missing or
        // whitespace-only detail text passes a null inner exception.
        var result = (T)Activator.CreateInstance(typeof(T), [message, detailedException]);
        // A null code keeps whatever status the T constructor already set, e.g. a subclass
        // presetting 404 stays 404.
        result.HttpStatusCode = httpStatusCode ?? result.HttpStatusCode;
        result.RequestUrl = requestUrl;
        result.ResponseContent = responseContent;
        return result;
    }
}
