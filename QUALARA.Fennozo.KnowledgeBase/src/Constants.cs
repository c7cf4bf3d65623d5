/*
 * Shared literals: URL templates for the direct and gateway routes, the XML names and namespace of
 * the reply, the JSON media type, exception messages, and the patterns used to split a port off a
 * server address.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase
{
    public class Constants
    {
        /// <summary>
        /// Sent as LngID when no locale was set on the request builder.
        /// </summary>
        public const Int32 DEFAULT_LOCALE = 2;
        /// <summary>
        /// A relative path, so it resolves against the base address; the operation fills {0:G},
        /// giving for example KnowledgebaseService/KnowledgebaseService/vehicleDocuments.
        /// </summary>
        public const String SERVICE_URL_KB = "KnowledgebaseService/KnowledgebaseService/{0:G}";
        /// <summary>
        /// The leading slash makes this resolve from the host root, dropping any path in the base
        /// address.
        /// </summary>
        public const String SERVICE_URL_KB_GATEWAY = @"/QUALARAProxyService/KnowledgebaseService/{0:G}";
        public const String KB_NAMESPACE = "http://schemas.datacontract.org/2004/07/com.fennozo.KnowledgebaseServiceInterface";

        public const String XE_VEHICLE_DOCUMENT_RESULTS = "VehicleDocumentResult";
        public const String XE_KB_DOCUMENT = "KBDocuments";

        public const String SERVICE_KB_OPERATION_VEHICLEDOCUMENTS = @"vehicleDocuments";

        public const String HEADER_MEDIA_TYPE_JSON = "application/json";

        #region Exception messages
        public const String MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        public const String MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        public const String MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        public const String MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        public const String MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";
        #endregion

        #region Regex
        public const String REGEX_ADDRESS_CONTAINS_PORT = "((?::))(?:[0-9]+)";
        public const String REGEX_ADDRESS_PORT = "(?<address>.{1,}):(?<port>[0-9]{0,})";
        #endregion 
    }
}
