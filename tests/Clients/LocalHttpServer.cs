/*
 * Gives tests a real HTTP endpoint on loopback. The constructor picks a free port by binding a
 * TcpListener to port 0 and releasing it, then starts an HttpListener there. A background loop
 * hands each request to the test's handler and closes every response. Dispose closes the listener,
 * which ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace QUALARA.Tests.Clients
{
    /// <summary>
    /// A small HTTP listener on 127.0.0.1 and a free port; each request goes to the test's handler.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public int Port { get; }
        public string BaseAddress => $"http://127.0.0.1:{Port}";

        public LocalHttpServer(Action<HttpListenerContext> handler)
        {
            // Port 0 lets the OS choose an unused port, which the probe reads and then frees for
            // the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add(BaseAddress + "/");
            _listener.Start();
            Task.Run(async () =>
            {
                // Once Dispose closes the listener, the pending GetContextAsync throws and the
                // loop returns.
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    try { handler(context); }
                    catch (Exception) { context.Response.StatusCode = 599; }
                    finally { context.Response.Close(); }
                }
            });
        }

        /// <summary>
        /// Status, type and length must be set before the body, since HttpListener sends the
        /// headers with the first write.
        /// </summary>
        public static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose() => _listener.Close();
    }
}
