/*
 * Factory that builds a DefaultHttpClient from a base address alone.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal class DefaultHttpClientFactory : HttpClientFactory
    {
        internal override IHttpClient Build(string baseAddress)
        {
            return new DefaultHttpClient(baseAddress);
        }
    }
}
