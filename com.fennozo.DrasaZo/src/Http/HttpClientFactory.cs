/*
 * Abstract factory with two Build overloads returning IHttpClient, one with credentials and one
 * without.
 */
namespace com.fennozo.DrasaZo.Http
{
    abstract class HttpClientFactory
    {
        internal abstract IHttpClient Build(string baseAddress, ushort port);

        internal abstract IHttpClient Build(string baseAddress, ushort port, string userName, string password);
    }
}
