/*
 * Wraps a System.Net.Http.HttpClient with a fixed base address and posts the public properties of
 * objects to it as form-encoded bodies. The constructors differ in their inputs: a bare address, a
 * port, a proxy, and raw or wrapped credentials. Every constructor except the one taking only an
 * address rejects addresses that do not start with http, and https addresses with a dotted numeric
 * host. Those constructors also fold a non-default port into the base address. Usable credentials
 * become a Basic Authorization default header that goes with every request. Dispose releases the
 * inner client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal class DefaultHttpClient : IHttpClient
    {
        #region fields

        private bool disposedValue;
        /// <summary>
        /// Created by every constructor, used by PostAsync and released by Dispose.
        /// </summary>
        protected HttpClient HttpClient;

        #endregion  // fields

        #region properties

        /// <summary>
        /// Only the constructor that takes an IUserAuthentication assigns this, and only when that
        /// argument is non-null. ExtranetServiceApi reads it for app store authentication.
        /// </summary>
        public IUserAuthentication UserAuthentication { get; set; }

        #endregion  // properties

        #region methods

        /// <summary>
        /// Returns true when the address is longer than five characters, starts with https in any
        /// case, and contains four dot-separated groups of one to three digits anywhere in it.
        /// Constructors throw FormatException when it returns true. The same host under http gives
        /// false.
        /// </summary>
        private bool isUnsafeHttpsAddress(string address)
        {
            bool retval = false;

            if (!string.IsNullOrWhiteSpace(address))
            {
                if ((address.Length > 5) && (address.ToLower().StartsWith("https")))
                {
                    Regex ip = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");

                    retval = ip.Matches(address).Count > 0;
                }
            }

            return retval;
        }

        /// <summary>
        /// Tells whether port is the scheme's default. https with 443 or http with 80 gives true,
        /// and any other pair, such as https with 8443, gives false. A blank address, or one of six
        /// characters or fewer, gives true, so that address is then used unchanged.
        /// </summary>
        private bool isDefaultPort(string baseAddress, ushort port)
        {
            bool retval = true;

            if (!string.IsNullOrWhiteSpace(baseAddress) && (baseAddress.Length > 6))
            {
                if (baseAddress.StartsWith("https:", StringComparison.OrdinalIgnoreCase) && port == 443)
                {
                    retval = true;
                }
                else if (baseAddress.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && port == 80)
                {
                    retval = true;
                }
                else
                {
                    retval = false;
                }
            }

            return retval;
        }

        #endregion  // methods

        #region constructors

        /// <summary>
        /// Checks only for a blank address: there are no scheme or host checks and no port, proxy
        /// or credentials. new Uri throws UriFormatException for a relative or malformed address.
        /// </summary>
        internal DefaultHttpClient(string baseAddress)
        {
            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            this.HttpClient = new HttpClient();
            this.HttpClient.BaseAddress = new Uri(baseAddress);
        }

        internal DefaultHttpClient(string baseAddress, ushort port)
        {
            // The prefix test accepts both http and https in any case. Any other scheme throws
            // FormatException.
            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (this.isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            this.HttpClient = new HttpClient();

            // Port 0 or the scheme's default port keeps the address as given. Otherwise UriBuilder
            // replaces the port: an http base with 8080 becomes the same host on 8080.
            if (port <= 0 || this.isDefaultPort(baseAddress, port))
            {
                this.HttpClient.BaseAddress = new Uri(baseAddress);
            }
            else
            {
                this.HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
        }

        /// <summary>
        /// Runs the same address checks, but the port is nullable and wider, and a proxy can be
        /// placed on a handler created here.
        /// </summary>
        internal DefaultHttpClient(string baseAddress, uint? port, IWebProxy proxy)
        {
            Uri uri = null;
            ushort nPort = 0;

            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (this.isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (port.HasValue)
            {
                try
                {
                    // Convert.ToUInt16 throws OverflowException for ports above 65535, which sends
                    // control to the catch.
                    nPort = Convert.ToUInt16(port.Value);

                    if (port.Value <= 0 || this.isDefaultPort(baseAddress, nPort))
                    {
                        uri = new Uri(baseAddress);
                    }
                    else
                    {
                        uri = new UriBuilder(baseAddress) { Port = nPort }.Uri;
                    }
                }
                catch
                {
                    // The fallback appends a colon and the raw port to the address text. Any
                    // exception in the try block, whether from the conversion or from UriBuilder,
                    // ends up here.
                    uri = new Uri($"{baseAddress}:{port.Value}");
                }
            }
            else
            {
                uri = new Uri(baseAddress);
            }

            // A null proxy leaves the handler's default proxy settings as they are.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            if(proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = proxy;
            }

            // The true argument gives the handler to the client, so disposing the HttpClient also
            // disposes the handler.
            this.HttpClient = new HttpClient(httpClientHandler, true) { BaseAddress = uri };
        }

        /// <summary>
        /// Unlike the IUserAuthentication overload, this one adds the Basic header when either
        /// value is non-blank. It does not trim the values and leaves UserAuthentication unset.
        /// </summary>
        internal DefaultHttpClient(string baseAddress, ushort port, string userName, string password)
        {
            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (this.isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            this.HttpClient = new HttpClient();
            if (!string.IsNullOrWhiteSpace(userName) || !string.IsNullOrWhiteSpace(password))
            {
                string tCred = $"{userName}:{password}";
                // Basic credentials are user:password, encoded as UTF-8 and then Base64. They are
                // set as a default header so that every request carries them.
                this.HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(tCred)));
            }

            if (port <= 0 || this.isDefaultPort(baseAddress, port))
            {
                this.HttpClient.BaseAddress = new Uri(baseAddress);
            }
            else
            {
                this.HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
        }

        internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, IWebProxy proxy)
        {
            Uri uri = null;
            ushort nPort = 0;

            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (this.isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (port.HasValue)
            {
                try
                {
                    nPort = Convert.ToUInt16(port.Value);

                    if (port.Value <= 0 || this.isDefaultPort(baseAddress, nPort))
                    {
                        uri = new Uri(baseAddress);
                    }
                    else
                    {
                        uri = new UriBuilder(baseAddress) { Port = nPort }.Uri;
                    }
                }
                catch
                {
                    uri = new Uri($"{baseAddress}:{port.Value}");
                }
            }
            else
            {
                uri = new Uri(baseAddress);
            }

            HttpClientHandler httpClientHandler = new HttpClientHandler();
            if (proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = proxy;
            }

            this.HttpClient = new HttpClient(httpClientHandler, true);
            this.HttpClient.BaseAddress = uri;
            // UserAuthentication is stored for any non-null argument. Only a
            // BasicUserAuthentication with both values non-blank adds the header, so a
            // FormAuthentication leaves requests without one.
            if (userAuthentication != null)
            {
                this.UserAuthentication = userAuthentication;

                if (userAuthentication is BasicUserAuthentication)
                {
                    if (!string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
                    {
                        // Both values are trimmed before encoding, so leading or trailing spaces
                        // in the password are never sent.
                        string tCred = $"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}";
                        this.HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(tCred)));
                    }
                }
            }
        }

        #endregion  // constructors

        #region desctructor

        /// <summary>
        /// disposedValue turns a second call into a no-op. Only a call with disposing set to true
        /// releases the HttpClient.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.HttpClient.Dispose();
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion  // desctructor

        public Task<HttpResponseMessage> PostAsync(string operation, string request)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Posts as application/x-www-form-urlencoded. The operation path is resolved against
        /// BaseAddress by the standard relative URI rules.
        /// </summary>
        public Task<HttpResponseMessage> PostAsync<T>(string operation, T value)
        {
            HttpContent content = getFormUrlEncodedContent(value);
            return this.HttpClient.PostAsync(operation, content);
        }

        /// <summary>
        /// Each public property becomes a name-value pair through ToString. Properties whose value
        /// is null are dropped rather than sent empty, so new { serviceUser = "u", request =
        /// (string)null } sends only serviceUser=u.
        /// </summary>
        private FormUrlEncodedContent getFormUrlEncodedContent(object obj)
        {
            return new FormUrlEncodedContent(
                obj.GetType().GetProperties()
                    .Select(prop => new KeyValuePair<string, string>(prop.Name, prop.GetValue(obj, null)?.ToString()))
                    .Where(p => p.Value != null));
        }
    }
}
