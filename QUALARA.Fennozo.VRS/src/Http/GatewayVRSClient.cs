/*
 * Posts an XML request body to a named operation of the gateway's vehicle registration service. It
 * reuses the HttpClient, base address, proxy and credentials that DefaultHttpClient sets up. Both
 * constructors only forward to the matching base constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class GatewayVRSClient : DefaultHttpClient
    {
        internal GatewayVRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
            : base(baseAddress, port, userAuthentication, bypassSystemProxy)
        {

        }

        internal GatewayVRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, HttpClientHandler httpClientHandler)
            : base(baseAddress, port, userAuthentication, httpClientHandler)
        {

        }

        public async override Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            HttpContent httpContent = null;

            String xmlContent = String.Empty;

            HttpResponseMessage httpResponseMessage = null;

            // A null, empty or whitespace operation throws ArgumentNullException before any
            // content is built.
            if (String.IsNullOrWhiteSpace(operation))
            {
                throw new ArgumentNullException(nameof(operation));
            }
            if (String.IsNullOrWhiteSpace(nameof(vehicleRequestInfo)))
            {
                throw new ArgumentNullException(nameof(vehicleRequestInfo));
            }

            // The body is sent as UTF-8 with media type application/xml; the using block keeps the
            // content alive until the awaited post completes and then disposes it, while the
            // response goes back to the caller.
            using (httpContent = new StringContent(vehicleRequestInfo, Encoding.UTF8, "application/xml"))
            {
                // The leading slash means the path replaces any path already in BaseAddress. For
                // example, with operation "X" the request goes to
                // /QUALARAProxyService/VehicleRegistrationService/X.
                return await PostAsyncInternal($"/QUALARAProxyService/VehicleRegistrationService/{operation}", httpContent, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
