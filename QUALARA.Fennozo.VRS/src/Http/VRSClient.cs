/*
 * HTTP client for the vehicle registration service. It sends each request string as a UTF-8
 * application/xml body to a fixed service path followed by the operation name. Connection setup
 * and the actual send are handled by the DefaultHttpClient base, through its constructors and
 * PostAsyncInternal.
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class VRSClient : DefaultHttpClient
    {
        #region Constructor

        internal VRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication,  bool bypassSystemProxy) 
            : base(baseAddress, port, userAuthentication, bypassSystemProxy)
        {
        }

        internal VRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, HttpClientHandler httpClientHandler)
            : base(baseAddress, port, userAuthentication, httpClientHandler)
        {
        }

        #endregion

        public override async Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = new CancellationToken())
        {
            HttpContent content = null;

            if (string.IsNullOrWhiteSpace(operation))
            {
                throw new ArgumentNullException("operation");
            }

            if (string.IsNullOrWhiteSpace(nameof(vehicleRequestInfo)))
            {
                throw new ArgumentNullException("vehicleRequestInfo");
            }

            // The content is disposed only after the awaited send finishes, because the await sits
            // inside the using block.
            using (content = new StringContent(vehicleRequestInfo, Encoding.UTF8, "application/xml"))
            {
                // The operation is a string, so the G format specifier has no effect:
                // 'vincoderequest' gives
                // VehicleRegistrationService/VehicleRegistrationService/vincoderequest.
                const string pathFormat = "VehicleRegistrationService/VehicleRegistrationService/{0:G}";
                
                string requestPath = string.Format(pathFormat, operation);

                return await PostAsyncInternal(requestPath, content, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
