/*
 * Exception types for failed knowledge base calls, one for each HTTP status that
 * KnowledgeBaseApi.createException maps to a dedicated class. Each class has two constructors, one
 * taking a message and one also keeping an inner exception. Both constructors set HttpStatusCode
 * to the class's code after the base constructor runs, so callers can branch on the type or on the
 * number.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Api.Exceptions
{
    /// <summary>
    /// Raised for a 401 reply, when the request's credentials are rejected.
    /// </summary>
    public class KnowledgeBaseServiceAuthorisationException : KnowledgeBaseServiceException
    {
        public KnowledgeBaseServiceAuthorisationException(string message)
                :   base(message)
        {
            HttpStatusCode = 401;
        }

        public KnowledgeBaseServiceAuthorisationException(string message, Exception innerException)
               : base(message, innerException)
        {
            HttpStatusCode = 401;
        }
    }

    /// <summary>
    /// Raised for a 400 reply.
    /// </summary>
    public class KnowledgeBaseServiceBadRequestException : KnowledgeBaseServiceException
    {
        public KnowledgeBaseServiceBadRequestException(string message)
                : base(message)
        {
            HttpStatusCode = 400;
        }

        public KnowledgeBaseServiceBadRequestException(string message, Exception innerException)
                : base(message, innerException)
        {
            HttpStatusCode = 400;
        }
    }

    /// <summary>
    /// Raised for a 500 reply.
    /// </summary>
    public class KnowledgeBaseServiceInternalServerException : KnowledgeBaseServiceException
    {
        public KnowledgeBaseServiceInternalServerException(string message)
                : base(message)
        {
            HttpStatusCode = 500;
        }

        public KnowledgeBaseServiceInternalServerException(string message, Exception innerException)
                : base(message, innerException)
        {
            HttpStatusCode = 500;
        }
    }

    /// <summary>
    /// Raised for a 403 reply; compare the 401 case above.
    /// </summary>
    public class KnowledgeBaseServiceNotAuthorisedException : KnowledgeBaseServiceException
    {
        public KnowledgeBaseServiceNotAuthorisedException(string message)
                : base(message)
        {
            HttpStatusCode = 403;
        }

        public KnowledgeBaseServiceNotAuthorisedException(string message, Exception innerException)
                : base(message, innerException)
        {
            HttpStatusCode = 403;
        }
    }
}
