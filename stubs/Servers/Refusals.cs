// Part of the replacement servers (stubs/Servers): the licence server (016 subscription/activation,
// ExtranetSubscriptionService/SubscriptionService.asmx/SubscriptionRequest or the gateway's
// /QUALARAProxyService/SubscriptionService/SubscriptionRequest) and the app-store sign-in service
// (011, .../AppStoreService.asmx/Authenticate). Both always refuse, in the XML reply the clients
// parse (016 SubscriptionServiceReply and 011 AppStoreReply), so the app shows its own refusal. A
// request they cannot read gets 400.
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using QUALARA.Fennozo.ExtranetService.Api.Models.Reply;
using QUALARA.Fennozo.Subscription;

namespace QUALARA.Stubs.Servers
{
    /// <summary>
    /// Maps three POST routes that check only that the body holds readable XML (a
    /// SubscriptionRequest root for the two subscription routes, any document for sign-in) and then
    /// answer with the fixed error codes 1104 or 2421, whatever else the request contains.
    /// </summary>
    public static class Refusals
    {
        // 016 SubscriptionServiceErrors.UNKNOWN_LICENSECODE and 011 ERROR_ACCOUNT_NOT_FOUND_INACTIVE.
        private const int UnknownLicenceCode = 1104, AccountNotFound = 2421;

        public static void Map(WebApplication app)
        {
            app.MapPost("/ExtranetSubscriptionService/SubscriptionService.asmx/SubscriptionRequest", async (HttpRequest request) =>
                Subscription(request.HasFormContentType && (await request.ReadFormAsync()).TryGetValue("subscriptionXMLRequest", out var xml) ? xml.ToString() : null));
            app.MapPost("/QUALARAProxyService/SubscriptionService/SubscriptionRequest", async (HttpRequest request) =>
                Subscription(await Reply.TextAsync(request)));
            app.MapPost("/extranetsubscriptionservice/AppStoreService.asmx/Authenticate", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType) return Reply.Body("Form expected", "text/plain", 400);
                var form = await request.ReadFormAsync();
                if (string.IsNullOrWhiteSpace(form["request"]) || Parse(form["request"]) == null) return Reply.Body("No sign-in request", "text/plain", 400);
                return Reply.Xml(new AppStoreReply { Error = AccountNotFound });
            });
        }

        private static IResult Subscription(string xml)
        {
            var doc = Parse(xml);
            if (doc?.Root?.Name.LocalName != "SubscriptionRequest")
            {
                return Reply.Body("No subscription request", "text/plain", 400);
            }
            return Reply.Xml(new SubscriptionServiceReply { error = UnknownLicenceCode });
        }

        private static XDocument Parse(string xml)
        {
            try
            {
                return string.IsNullOrWhiteSpace(xml) ? null : XDocument.Parse(xml);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
