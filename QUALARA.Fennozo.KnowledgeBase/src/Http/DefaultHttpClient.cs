/*
 * Base for the HTTP clients that post knowledge base requests. The constructor builds one
 * HttpClient with a base address, a proxy choice and a JSON Accept header, plus a Basic
 * authorization header when credentials are given. Every later post reuses these defaults.
 * PostAsync asks the subclass's returnUrl for the relative URL of an operation, wraps the JSON
 * request in a body and sends it through PostAsyncInternal. The response is returned undisposed,
 * so the caller must dispose it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal abstract class DefaultHttpClient : IHttpClient
    {
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Created once in the constructor and disposed in Dispose.
        /// </summary>
        protected HttpClient HttpClient;

        /// <summary>
        /// Maps an operation name to a URL relative to HttpClient.BaseAddress.
        /// </summary>
        abstract protected string returnUrl(string operation);

        internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
        {
            var httpClientHandler = default(HttpClientHandler);
            var uriBuilder = default(Uri);

            // The address, with any port added, must parse as an absolute URI, or the Uri
            // constructor throws.
            if (string.IsNullOrWhiteSpace(baseAddress)) { throw new ArgumentNullException(nameof(baseAddress)); }

            if (port.HasValue)
            {
                uriBuilder = new Uri($"{ baseAddress }:{ port.Value }");
            }
            else
            {
                uriBuilder = new Uri(baseAddress);
            }

            httpClientHandler = new HttpClientHandler();

            // With false, requests go straight to the server; with true, the handler uses the
            // system proxy settings.
            if (bypassSystemProxy)
            {
                httpClientHandler.UseProxy = false;
            }
            else
            {
                httpClientHandler.UseProxy = true;
            }

            HttpClient = new HttpClient(httpClientHandler);

            // Ensure to set base address on Httpclient
            HttpClient.BaseAddress = uriBuilder;

            // Specify media type once, so posts on the same client do not add it again
            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.HEADER_MEDIA_TYPE_JSON));

            // The header is added only if both values are non-blank. The values are trimmed,
            // joined with a colon, UTF-8 encoded and Base64 encoded; for example, user a and
            // password b give Basic YTpi.
            if (userAuthentication != null && !string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                                                                        "Basic",
                                                                        Convert.ToBase64String(Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }

        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    HttpClient?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual async Task<HttpResponseMessage> PostAsync(string operation, string kbRequestInfo)
        {
            var responseString = string.Empty;
            var postContent = default(HttpContent);
            var urlBuilder = new StringBuilder();

            if (string.IsNullOrWhiteSpace(operation)) { throw new ArgumentNullException(nameof(operation)); }

            urlBuilder.Append(returnUrl(operation));

            // Create the post contents
            using (var kbRequestInfoStringContent = new StringContent(kbRequestInfo, Encoding.UTF8, Constants.HEADER_MEDIA_TYPE_JSON))
            {
                postContent = kbRequestInfoStringContent;

                // Awaited inside the using block so the body is not disposed before it has been
                // sent.
                var response = await PostAsyncInternal(urlBuilder.ToString(), postContent).ConfigureAwait(false);
                return response;
            }
        }

        protected async Task<HttpResponseMessage> PostAsyncInternal(string url, HttpContent httpContent)
        {
            if (String.IsNullOrWhiteSpace(url)) { throw new ArgumentNullException(nameof(url)); }
            if (httpContent == null) { throw new ArgumentNullException(nameof(httpContent)); }

            var response = await HttpClient.PostAsync(url, httpContent).ConfigureAwait(false);
            return response;
        }
    }
}
