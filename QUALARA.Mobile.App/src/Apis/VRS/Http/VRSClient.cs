/*
 * Specialises the VRS DefaultHttpClient for the registration service. Every POST wraps the request
 * text as UTF-8 "application/xml" content and sends it through the base class's PostAsyncInternal.
 * The target path is "VehicleRegistrationService/VehicleRegistrationService/" followed by the
 * operation name.
 */
using System.Text;
using System.Web;

namespace QUALARA.Mobile.App.Apis.VRS.Http
{
    internal class VRSClient : DefaultHttpClient
    {
        internal VRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
            : base(baseAddress, port, userAuthentication, bypassSystemProxy)
        {
        }

        internal VRSClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, HttpClientHandler httpClientHandler)
            : base(baseAddress, port, userAuthentication, httpClientHandler)
        {
        }

        public override async Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = default)
        {
            HttpContent content = null;
            string parsedResponse = string.Empty;

            if (String.IsNullOrWhiteSpace(operation)) throw new ArgumentNullException(nameof(operation));

            // The content is disposed only after the awaited send completes, so it stays alive for
            // the whole request.
            using (content = new StringContent(vehicleRequestInfo, Encoding.UTF8, "application/xml"))
            {
                // For example, "licenseplaterequest" goes to
                // "VehicleRegistrationService/VehicleRegistrationService/licenseplaterequest". The
                // G format has no effect on a string.
                return await PostAsyncInternal($"VehicleRegistrationService/VehicleRegistrationService/{operation:G}", content, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
