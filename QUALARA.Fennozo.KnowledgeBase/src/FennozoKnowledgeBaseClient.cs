/*
 * Public entry object that owns one KnowledgeBaseApi and hands it out through VehicleDocument.
 * Disposing it disposes the API and, through that, the HTTP client.
 */
using QUALARA.Fennozo.KnowledgeBase.Api;

namespace QUALARA.Fennozo.KnowledgeBase
{
    public class FennozoKnowledgeBaseClient : System.IDisposable
    {
        private bool disposedValue = false; // To detect redundant calls
        private KnowledgeBaseApi _api;

        /// <summary>
        /// Returns the same KnowledgeBaseApi instance on every call.
        /// </summary>
        public IKnowledgeBaseVehicleDocumentApi VehicleDocument
        {
            get { return _api; }
        }

        /// <summary>
        /// Internal, so instances come only from FennozoKnowledgeBaseClientBuilder.
        /// </summary>
        internal FennozoKnowledgeBaseClient(Http.IHttpClient httpClient)
        {
            // Create the Api
            _api = new KnowledgeBaseApi(httpClient);
        }

        /// <summary>
        /// Repeat calls do nothing once disposedValue is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _api?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
