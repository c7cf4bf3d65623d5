/*
 * Two tests drive the vehicle registration client against a local HTTP server. In the first, the
 * server handler captures the posted XML, answers the licence plate route with a reply built from
 * the plate it received, and answers any other path with 404. The test then checks both what was
 * sent and how the reply was parsed. In the second, the server refuses every request with 401, and
 * the client must raise the typed authorisation exception carrying that status and body.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Api.Exceptions;
using QUALARA.Fennozo.VRS.Models.Builders;
using Xunit;

namespace QUALARA.Tests.Clients
{
    public class VrsTests
    {
        [Fact]
        public async Task LicensePlateRequestIsSentAndReplyParsed()
        {
            // The handler closure fills this in. The test reads it only after the awaited request
            // returns, by which point the server has already answered.
            string requestBody = null;
            using var server = new LocalHttpServer(ctx =>
            {
                requestBody = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // The element is matched by local name, so the request's namespace does not
                // matter. First throws if the request has no license_plate_reg element.
                var plate = XDocument.Parse(requestBody).Descendants().First(e => e.Name.LocalName == "license_plate_reg").Value;
                // Answers from the request: the plate is echoed and its digits give the rec_id.
                var recId = new string(plate.Where(char.IsDigit).ToArray());
                // For "AB-123-C" the digits give recId "123", which is the RecId value 123u
                // asserted further down.
                var reply =
                    "<lp_reply xmlns=\"http://schemas.fennozo.com/service\">" +
                    "<license_plate_info><req_status><status_code>0</status_code><status_desc>OK</status_desc></req_status>" +
                    "<reg_qty>1</reg_qty><license_plate_reg>" + plate + "</license_plate_reg>" +
                    "<license_plate_results><license_plate_result><reg_id>R1</reg_id><qualara_qty>1</qualara_qty>" +
                    "<qualara_results><qualara_result><rec_id>" + recId + "</rec_id><desc>Demo car</desc></qualara_result></qualara_results>" +
                    "</license_plate_result></license_plate_results></license_plate_info>" +
                    "<settings><country>31</country><database_version>5</database_version></settings></lp_reply>";
                // The reply is served only on the full service path, so a client posting to any
                // other route gets 404 and fails the test.
                if (ctx.Request.Url.AbsolutePath != "/VehicleRegistrationService/VehicleRegistrationService/licenseplaterequest")
                {
                    LocalHttpServer.Write(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("no route"));
                    return;
                }
                LocalHttpServer.Write(ctx.Response, 200, "application/xml", Encoding.UTF8.GetBytes(reply));
            });

            var registration = new LicensePlateRegistrationInfoBuilder().SetVehicleRegistration("AB-123-C").Build();
            var settings = new VehicleRequestSettingsDefaultBuilder().SetCountry(31).SetIdentificationCode("99999954").SetDatabaseVersion("5").Build();
            var request = new LicensePlateVehicleRequestInfoBuilder().SetVehicleRegistrationInfo(registration).SetVehicleRequestSettings(settings).Build();
            // The server's port is cast to the uint the builder takes. The two nulls are the
            // credentials, which this test does not use.
            var client = new FennozoVRSClientBuilder().SetVRSServer("http://127.0.0.1", (uint)server.Port, null, null).Build();

            // Passes a default cancellation token, so the call is not cancelled.
            var reply = await client.LicensePlate.RequestLicensePlate(request, default);

            var sent = XDocument.Parse(requestBody);
            Assert.Equal("lp_request", sent.Root.Name.LocalName);
            Assert.Equal("99999954", sent.Descendants().First(e => e.Name.LocalName == "id_code").Value);
            // The plate comes back only through the server's echo of license_plate_reg, so this
            // checks the round trip through the reply parser.
            Assert.Equal("AB-123-C", reply.LicensePlateInfo.VehicleRegistration);
            Assert.Equal(0, reply.LicensePlateInfo.RequestStatus.StatusCode);
            Assert.Equal(123u, reply.LicensePlateInfo.Results.Single().QUALARAResults.Single().RecId);
            Assert.Equal(31u, reply.Settings.Country);
        }

        [Fact]
        public async Task RefusedRequestBecomesTheTypedExceptionWithItsStatus()
        {
            // Every request gets 401 with a plain-text body, whatever its path or content.
            using var server = new LocalHttpServer(ctx => LocalHttpServer.Write(ctx.Response, 401, "text/plain", Encoding.UTF8.GetBytes("wrong credentials")));
            var registration = new LicensePlateRegistrationInfoBuilder().SetVehicleRegistration("AB-123-C").Build();
            var settings = new VehicleRequestSettingsDefaultBuilder().SetCountry(31).SetIdentificationCode("99999954").SetDatabaseVersion("5").Build();
            var request = new LicensePlateVehicleRequestInfoBuilder().SetVehicleRegistrationInfo(registration).SetVehicleRequestSettings(settings).Build();
            // The credentials "user" and "wrong" are never checked by this server. The 401 alone
            // is what produces the exception.
            var client = new FennozoVRSClientBuilder().SetVRSServer("http://127.0.0.1", (uint)server.Port, "user", "wrong").Build();

            // ThrowsAsync passes only if the exception is exactly this type, not a subclass.
            var ex = await Assert.ThrowsAsync<VehicleRegistrationServiceAuthorisationException>(() => client.LicensePlate.RequestLicensePlate(request, default));
            Assert.Equal(401, ex.HttpStatusCode);
            Assert.Equal("wrong credentials", ex.ResponseContent);
        }
    }
}
