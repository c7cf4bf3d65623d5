/*
 * Abstract factory that creates an IHttpClient for a given base address.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal abstract class HttpClientFactory
    {
        internal abstract IHttpClient Build(string baseAddress);
    }
}
