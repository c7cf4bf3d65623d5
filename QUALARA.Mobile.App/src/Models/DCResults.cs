/*
 * Fetches the dispatch centre's VRS results of the last day and turns each stored reply into a
 * group of selectable rows. GetDcResults picks either the gateway or the direct VRS server from
 * SystemSettings and asks for results by licence code and start time. It then parses each response
 * as a licence plate reply or, failing that, as a VIN reply. It records the refresh time and
 * returns the groups. It does not fill GroupedDCSelectionItemsSingleton, and TotalQtyDcResults
 * reads only that property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using QUALARA.Mobile.App.Models.VRS;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// The licence plate and VIN requests a dispatch centre made for this licence, as the VRS keeps them:
    /// one group per request (time and registration) with one item per registration result. The last
    /// groups fetched are kept for the page.
    /// </summary>
    public static class DCResults
    {
        public static DateTime? LastRefreshTime { get; private set; }

        /// <summary>
        /// Counts groups, one per request, not the rows inside them.
        /// </summary>
        public static int TotalQtyDcResults => GroupedDCSelectionItemsSingleton.Count;

        public static List<GroupedDCSelectionItems> GroupedDCSelectionItemsSingleton { get; set; } = new List<GroupedDCSelectionItems>();

        /// <summary>
        /// Asks for the requests of the last day. A response that is no licence plate or VIN reply is skipped.
        /// </summary>
        public static async Task<List<GroupedDCSelectionItems>> GetDcResults(HttpClientHandler httpClientHandler)
        {
            var settings = SystemSettings.Instance;
            // The licence code is null when no subscription info exists. The window starts 24
            // hours before now, in local time.
            var requestInfo = new VrsDataRequestInfoBuilder()
                .SetClientLicense(QUALARAFunctions.QualaraActivation.SubscriptionInfo?.LicenseCode)
                .SetStartTime(DateTime.Now.AddDays(-1))
                .Build();
            // The same server and credentials as the licence plate request.
            var client = settings.UseQualaraGateway
                ? new FennozoVRSClientBuilder().ConnectViaQUALARAGateway(true).SetVRSServer($"{settings.QualaraGatewayBaseAddress}:{settings.QualaraGatewayPort}", settings.QualaraGatewayUsername, settings.QualaraGatewayPassword)
                : new FennozoVRSClientBuilder().ConnectViaQUALARAGateway(false).SetVRSServer($"{settings.VrsServiceBaseAddress}:{settings.VrsServicePort}", "fennozo", "<VRS_PASSWORD>");
            // ConfigureAwait(false) lets the parsing below continue off the caller's context.
            var reply = await client.SetBypassSystemProxy(settings.BypassSystemProxy).SetHttpClientHandler(httpClientHandler).Build()
                .DispatchCentre.RetrieveOnlineVrsResultsAsync(requestInfo).ConfigureAwait(false);
            // Set only when the request returns without throwing, and before parsing, so it
            // records the reply time even if every response is then skipped.
            LastRefreshTime = DateTime.Now;

            var groups = new List<GroupedDCSelectionItems>();
            var serializer = new XmlSerializer(typeof(LicensePlateReply));
            var vinSerializer = new XmlSerializer(typeof(VINReply));
            // A null reply or a null result list gives an empty loop, so an empty list is
            // returned.
            foreach (var vrsData in reply?.Results ?? new Results<VrsData>())
            {
                VehicleResultInfo info;
                Settings replySettings;
                try
                {
                    // A null response is read as empty text. Malformed XML ends in the catch, and
                    // that entry is skipped.
                    using (var reader = XmlReader.Create(new StringReader(vrsData.VrsResponse ?? string.Empty)))
                    {
                        // CanDeserialize checks the root element against the plate reply type; the
                        // same reader is then used for deserialising.
                        if (serializer.CanDeserialize(reader))
                        {
                            var plateReply = serializer.Deserialize(reader) as LicensePlateReply;
                            (info, replySettings) = (plateReply?.LicensePlateInfo, plateReply?.Settings);
                        }
                        else if (vinSerializer.CanDeserialize(reader))
                        {
                            var vinReply = vinSerializer.Deserialize(reader) as VINReply;
                            (info, replySettings) = (vinReply?.VINInfo, vinReply?.Settings);
                        }
                        else
                            continue;
                    }
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is XmlException)
                {
                    continue;
                }

                // A group is added even when info is null or has no results. Missing settings give
                // country value 0.
                var group = new GroupedDCSelectionItems
                {
                    TheTime = vrsData.RequestDate,
                    TheRegistration = info?.VehicleRegistration,
                    TheRegistrationCountryFlag = QUALARAFunctions.GetCountryFlagImageSource((QUALARACountry)(replySettings?.Country ?? 0))
                };
                // One row per registration result: the page opens it (a VehicleResult) on VrsResultPage.
                foreach (var vehicleResult in info?.Results ?? new Results<VehicleResult>())
                {
                    // Fuel type is passed as a delegate, so it is evaluated whenever the item
                    // invokes it, and each iteration captures its own vehicleResult. Two QUALARA
                    // results with RecIds 12 and 34 give the details "ID: 12, ID: 34". A weight of
                    // 1450 gives "1450 kg", while a missing or non-positive weight gives an empty
                    // string.
                    group.Add(new DCSelectionItem(() => VRSFunctions.GetFuelType(vehicleResult.ResultInfoTable))
                    {
                        ItemObject = vehicleResult,
                        ItemDescription = vehicleResult.RegistrationDescription,
                        ItemDetails = string.Join(", ", (vehicleResult.QUALARAResults ?? new Results<QUALARAResult>()).Select(m => "ID: " + m.RecId)),
                        RegNr = group.TheRegistration,
                        WeightInKg = vehicleResult.VehicleProperties?.WeightInKg > 0 ? string.Format("{0} kg", vehicleResult.VehicleProperties.WeightInKg) : string.Empty,
                        IsIncludedInLicense = true
                    });
                }
                groups.Add(group);
            }

            return groups;
        }
    }
}
