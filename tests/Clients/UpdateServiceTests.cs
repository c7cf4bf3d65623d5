/*
 * Calls UpdateServiceClient against a LocalHttpServer whose only route is the
 * LatestAvailableConfig endpoint. The licence code in the request's query chooses the reply
 * status, so the tests steer the server through the filter they send. The theory checks how error
 * statuses map to exception types and what those exceptions carry. The fact reads a 200 reply
 * whose result sits inside a Data envelope.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Fennozo.Business.UpdateEntities;
using QUALARA.Fennozo.UpdateService.Api;
using QUALARA.Fennozo.UpdateService.Api.Api.Exceptions;
using Xunit;

namespace QUALARA.Tests.Clients
{
    public class UpdateServiceTests
    {
        /// <summary>The stand-in answers with the status given as the licence code of the filter.</summary>
        private static LocalHttpServer StartServer()
        {
            return new LocalHttpServer(ctx =>
            {
                if (ctx.Request.Url.AbsolutePath != "/UpdateService/api/Update/LatestAvailableConfig/")
                {
                    LocalHttpServer.Write(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("no route"));
                    return;
                }
                // A LicenceCode of "401" gives status 401 with the plain-text body "failed 401";
                // only "200" gets the JSON body.
                var status = int.Parse(ctx.Request.QueryString["licencecode"]);
                var body = status == 200
                    ? "{\"Data\":{\"NewDatabaseUpdateAvailable\":true}}"
                    : "failed " + status;
                LocalHttpServer.Write(ctx.Response, status, status == 200 ? "application/json" : "text/plain", Encoding.UTF8.GetBytes(body));
            });
        }

        [Theory]
        [InlineData(401, typeof(UnauthorizedException))]
        [InlineData(404, typeof(ServiceException))]
        public async Task MapsStatusToException(int status, Type expected)
        {
            using var server = StartServer();
            // The client must add Update/LatestAvailableConfig/ to this base. Any other path gets
            // "no route", which would fail the ResponseContent assertion.
            var client = new UpdateServiceClient(server.BaseAddress + "/UpdateService/api/");

            // ThrowsAnyAsync accepts subclasses of ServiceException, but IsType below checks the
            // exact type, so the 404 case needs the base ServiceException itself.
            var ex = await Assert.ThrowsAnyAsync<ServiceException>(() =>
                client.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(new ConfigFilter { LicenceCode = status.ToString() }, CancellationToken.None));

            Assert.IsType(expected, ex);
            Assert.Equal(status, ex.HttpStatusCode);
            Assert.Equal("failed " + status, ex.ResponseContent);
        }

        [Fact]
        public async Task ReadsDataEnvelope()
        {
            using var server = StartServer();
            var client = new UpdateServiceClient(server.BaseAddress + "/UpdateService/api/");

            var result = await client.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(new ConfigFilter { LicenceCode = "200" }, CancellationToken.None);

            // The flag is read from inside the Data wrapper, so the client must unwrap the
            // envelope.
            Assert.True(result.NewDatabaseUpdateAvailable);
        }
    }
}
