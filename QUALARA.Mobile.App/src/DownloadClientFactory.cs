/*
 * Overrides both HttpClientFactory Build overloads to return a DownloadClient, using the
 * credential constructor only when a user name and password are supplied.
 */
using QUALARA.Mobile.App.Apis.Download.Http;

internal class DownloadClientFactory : HttpClientFactory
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
