/*
 * Drives the subscription client's activation, renewal, reset and reachability checks against a
 * small in-process licence server, with each test storing its subscription file in its own
 * temporary folder. Tests build an Activation through MakeActivation, describe the request with
 * Info, and pick a server answer: Refuse for every request, or a hand-made reply. The assertions
 * cover the returned error code, the in-memory SubscriptionInfo, and whether qualara.xml exists on
 * disk afterwards. A demo licence activated with ActivateDemo is the starting state for the
 * tamper, renewal and reset cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using com.fennozo.Gateway;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Tests.Clients;
using Xunit;

namespace QUALARA.Tests.Subscription
{
    public class ActivationTests : IDisposable
    {
        private const string IdCode = "12345-67890-12345-67890-12345";
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own empty folder
        /// and the file from one test never leaks into another.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("qualara-sub").FullName;

        /// <summary>
        /// Deletes recursively because activation leaves qualara.xml inside the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        private Activation MakeActivation(string baseAddress)
        {
            // The XML store keeps the subscription in a file, and SetInfoSettings points that file
            // at this test's folder.
            var activation = ActivationFactory.Make(ActivationInformationStoreType.XML, null, baseAddress);
            activation.StoreSettings.SetInfoSettings(_dir);
            return activation;
        }

        /// <summary>
        /// Only the licence code and end date vary between tests; the device ID, product and
        /// versions stay fixed, so the server and reloaded files see the same device.
        /// </summary>
        private static ActivationInformation Info(string licenseCode, DateTime endDate) => new ActivationInformation
        {
            LicenseCode = licenseCode, EndDate = endDate, IDCode = IdCode,
            Product = QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, SoftwareVersion = "1.0", DatabaseVersion = "N/A"
        };

        /// <summary>
        /// A licence server on 127.0.0.1: it takes the request XML from the extranet form field, or,
        /// on the gateway route, the raw body with the gateway's Basic credentials (401 without them),
        /// and answers with the client's own SubscriptionReply serialization.
        /// </summary>
        private static LocalHttpServer Server(Func<XElement, SubscriptionServiceReply> answer, string credentials = null) =>
            new LocalHttpServer(ctx =>
            {
                // The body is read in full because both routes need it: URL-encoded form data on
                // one route, the raw XML on the other.
                var body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                string xml = null;
                // Substring(23) drops the 23-character prefix "subscriptionXMLRequest="; Single
                // throws if that field is missing or repeated.
                if (ctx.Request.Url.AbsolutePath == "/ExtranetSubscriptionService/SubscriptionService.asmx/SubscriptionRequest")
                    xml = WebUtility.UrlDecode(body.Split('&').Single(p => p.StartsWith("subscriptionXMLRequest=")).Substring(23));
                else if (ctx.Request.Url.AbsolutePath == "/QUALARAProxyService/SubscriptionService/SubscriptionRequest")
                {
                    // The expected header is "Basic " plus base64 of credentials; with credentials
                    // null it is base64 of the empty string, so a request carrying any real user
                    // and password gets 401.
                    if (ctx.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials ?? "")))
                    {
                        ctx.Response.StatusCode = 401;
                        return;
                    }
                    xml = body;
                }
                // Any other path gets 404.
                if (xml == null)
                {
                    ctx.Response.StatusCode = 404;
                    return;
                }
                var output = new MemoryStream();
                // answer receives the parsed request, so a reply can echo request fields back to
                // the client.
                new XmlSerializer(typeof(SubscriptionServiceReply)).Serialize(output, answer(XElement.Parse(xml)));
                LocalHttpServer.Write(ctx.Response, 200, "text/xml", output.ToArray());
            });

        // The licence server knows no licence code, so it refuses every request.
        private static SubscriptionServiceReply Refuse(XElement request) =>
            new SubscriptionServiceReply { error = (int)SubscriptionServiceErrors.UNKNOWN_LICENSECODE };

        private async Task<Activation> ActivateDemo()
        {
            // Port 1 on loopback is never served here, so a zero result shows the demo code
            // activates without any server reply.
            var activation = MakeActivation("http://127.0.0.1:1");
            Assert.Equal(0, await activation.Activate(Info("99999954", DateTime.MaxValue)));
            return activation;
        }

        [Fact]
        public async Task DemoCodeActivatesLocallyAndIsReadBackFromQualaraXml()
        {
            await ActivateDemo();
            // A successful activation writes qualara.xml into the store folder.
            Assert.True(File.Exists(Path.Combine(_dir, "qualara.xml")));

            var reloaded = MakeActivation("http://127.0.0.1:1");
            // A fresh Activation has nothing in memory, so these values can only come from the
            // file written above.
            Assert.Equal(0, await reloaded.LoadSubscriptionInfo());
            Assert.True(reloaded.SubscriptionInfo.InDemoMode());
            Assert.Equal("99999954", reloaded.SubscriptionInfo.LicenseCode);
            Assert.Equal(IdCode, reloaded.SubscriptionInfo.DeviceID);
            // Error 0 with Result false means the device already holds a licence for this ID code
            // and needs no activation.
            var check = (BoolResult)await reloaded.ShouldActivate(IdCode);
            Assert.Equal(0, check.Error);
            Assert.False(check.Result);
        }

        [Fact]
        public async Task TamperedQualaraXmlIsRejectedAndRemoved()
        {
            await ActivateDemo();
            var path = Path.Combine(_dir, "qualara.xml");
            // Changing only the mode text makes the file fail its integrity check on load.
            File.WriteAllText(path, File.ReadAllText(path).Replace("APPMODE_QUALARA_DEMO", "APPMODE_QUALARA_FULL"));

            var reloaded = MakeActivation("http://127.0.0.1:1");
            // The load reports the file as compromised, clears SubscriptionInfo and deletes the
            // file.
            Assert.Equal((int)QUALARASubscriptionErrors.SIXR_RSI_FILE_IS_COMPROMISED, await reloaded.LoadSubscriptionInfo());
            Assert.Null(reloaded.SubscriptionInfo);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public async Task OnlineActivationIsRefusedAndLeavesTheAppUnlicensed()
        {
            using var server = Server(Refuse);
            var activation = MakeActivation(server.BaseAddress);

            // A refused online activation returns the server's own error code and writes no file.
            var error = await activation.Activate(Info("12345621", DateTime.MinValue));

            Assert.Equal((int)SubscriptionServiceErrors.UNKNOWN_LICENSECODE, error);
            Assert.True(activation.IsSubscriptionServiceError(error));
            Assert.Null(activation.SubscriptionInfo);
            Assert.False(File.Exists(Path.Combine(_dir, "qualara.xml")));
            // With no file on disk, ShouldActivate reports that activation is needed.
            Assert.True(((BoolResult)await MakeActivation(server.BaseAddress).ShouldActivate(IdCode)).Result);
        }

        [Fact]
        public async Task RenewalThroughTheGatewayIsRefusedAndKeepsTheDemoLicence()
        {
            // The gateway route of this server answers only for the credentials user:secret.
            using var server = Server(Refuse, "user:secret");
            var activation = await ActivateDemo();
            var gateway = GatewayFactory.Build(GatewayType.Proxy);
            // Getting UNKNOWN_LICENSECODE back, not 401 or 404, shows the gateway reached Refuse
            // with matching credentials.
            gateway.SetGatewayAddress(server.BaseAddress + "/");
            gateway.SetGatewayUsername("user");
            gateway.SetGatewayPassword("secret");
            activation.QUALARAActivationGateway = gateway;

            var error = await activation.Renew(Info("12345621", DateTime.MinValue));

            Assert.Equal((int)SubscriptionServiceErrors.UNKNOWN_LICENSECODE, error);
            // A refused renewal leaves the stored demo licence as it was.
            var reloaded = MakeActivation(server.BaseAddress);
            Assert.Equal(0, await reloaded.LoadSubscriptionInfo());
            Assert.True(reloaded.SubscriptionInfo.InDemoMode());
            Assert.False(reloaded.SubscriptionInfo.InFullMode());
        }

        [Fact]
        public async Task ResetIsRefusedAndKeepsTheSubscriptionFile()
        {
            using var server = Server(Refuse);
            await ActivateDemo();
            var activationWithServer = MakeActivation(server.BaseAddress);
            // Loading first gives Reset an existing subscription to work on.
            await activationWithServer.LoadSubscriptionInfo();

            var error = await activationWithServer.Reset(Info("99999954", DateTime.MaxValue));

            Assert.Equal((int)SubscriptionServiceErrors.UNKNOWN_LICENSECODE, error);
            // A refused reset keeps the file on disk.
            Assert.True(File.Exists(Path.Combine(_dir, "qualara.xml")));
            Assert.False(activationWithServer.SubscriptionInfo.InFullMode());
        }

        [Fact]
        public async Task UnreachableServerGivesNotReachableError()
        {
            // Binding to port 0 gets a free port, and stopping the listener at once leaves nothing
            // listening there.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            var activation = MakeActivation(address);

            // Activate reports the unreachable server with its own result code, distinct from the
            // server error codes, and writes no file.
            Assert.False(await activation.IsSubscriptionServiceReachable());
            Assert.Equal((int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE,
                await activation.Activate(Info("12345621", DateTime.MinValue)));
            Assert.False(File.Exists(Path.Combine(_dir, "qualara.xml")));
        }

        [Fact]
        public async Task ReplyWithForeignActivationCodeIsRejected()
        {
            // A reply that claims success but carries an activation code the device did not compute
            // (here the request's own ID code).
            using var server = Server(request => new SubscriptionServiceReply
            {
                SubscriptionInfo = new Info
                {
                    ProductID = (int)QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, LicenseType = (uint)LicenseType.SINGLESEAT,
                    RenewalCounter = 1, NewEndDate = DateTime.Today.AddYears(1),
                    ActivationCode = request.Element("SubscriptionInfo").Element("IDCode").Value
                }
            });
            // The server sends back the ID code as the activation code, which does not match the
            // code the client computes itself.
            var activation = MakeActivation(server.BaseAddress);

            var error = await activation.Activate(Info("12345621", DateTime.MinValue));

            Assert.Equal((int)SubscriptionServiceOperationResult.ACTIVATION_CODE_ERROR, error);
            // After the rejected reply SubscriptionInfo is set but not in full mode, and nothing
            // is saved.
            Assert.False(activation.SubscriptionInfo.InFullMode());
            Assert.False(File.Exists(Path.Combine(_dir, "qualara.xml")));
        }
    }
}
