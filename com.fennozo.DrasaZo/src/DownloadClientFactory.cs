/*
 * Concrete HttpClientFactory whose two Build overloads construct DownloadClient, passing address,
 * port and optional credentials straight through.
 */
using com.fennozo.DrasaZo.Http;

class DownloadClientFactory : HttpClientFactory
{
    internal override IHttpClient Build(string baseAddress, ushort port)
    {
        return new DownloadClient(baseAddress, port);
    }

    internal override IHttpClient Build(string baseAddress, ushort port, string userName, string password)
    {
        return new DownloadClient(baseAddress, port, userName, password);
    }
}
