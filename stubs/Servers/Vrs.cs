// Part of the replacement servers (stubs/Servers): the vehicle registration service (VRS) that 018
// FennozoVRSClient posts XML to, directly (VehicleRegistrationService/VehicleRegistrationService/{op})
// or through the gateway (/QUALARAProxyService/VehicleRegistrationService/{op}). Plates and VINs are
// looked up in data/vrs/registrations.json; a match answers with its registration and rec_ids (and, for
// vrddatarequest, its Data as a JSON object), an unknown registration with NoRegistrationMatch /
// EmptyDataProviderResult. The replies are 018's own Models/VRSReply classes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Stubs.Servers
{
    /// <summary>
    /// Handle parses the posted body as XML (400 if that fails), rereads registrations.json on
    /// every request and dispatches on the lower-cased operation, with 404 for any other. Plate and
    /// VIN lookups compare only letters and digits, upper-cased, so "ab-12 c" matches "AB12C". Fill
    /// turns the matches into status codes and one result per registration with its rec_ids. Each
    /// plate or VIN reply is serialized a second time and queued in the process-wide Log with its
    /// id code and local time. vrsdatarequest returns the logged entries whose id code reduces,
    /// through LicenceOf, to the same licence code and whose time is not before start_time. A
    /// start_time that fails to parse leaves the minimum date, so every entry for that licence
    /// matches. vrddatarequest matches reg_id against RegId or the normalised plate.
    /// </summary>
    public class Registration
    {
        public string Plate;
        public string Vin;
        public string RegId;
        public string Description;
        public uint[] RecIds;
        public uint? WeightKg;
        public Dictionary<string, string> Data;
    }

    public static class Vrs
    {
        // 018 BasicStatus / ExtendedStatus values.
        private const int RegistrationMatch = 0x08, NoRegistrationMatch = 0x09;
        private const int ValidResult = 0x00, EmptyQualaraResult = 0x01, EmptyRequestMessage = 0x05, EmptyDataProviderResult = 0x09;

        /// <summary>018's LicensePlateInfo also has the Swiss plate colour, which these replies leave out.</summary>
        private static readonly XmlSerializer LicensePlateSerializer = WithoutColour();

        /// <summary>Plate and VIN requests answered, per id code, for the dispatch-centre results (asked for by licence code).</summary>
        private static readonly ConcurrentQueue<(string IdCode, DateTime At, string Registration, string Reply, int Type)> Log = new();

        public static void Map(WebApplication app, ServerData data)
        {
            app.MapPost("/VehicleRegistrationService/VehicleRegistrationService/{op}", (string op, HttpRequest request) => Handle(op, request, data));
            app.MapPost("/QUALARAProxyService/VehicleRegistrationService/{op}", (string op, HttpRequest request) => Handle(op, request, data));
        }

        /// <summary>The licence code of an id code: a 29-character identification code carries it at these places (004 IdentificationCode).</summary>
        private static string LicenceOf(string idCode) =>
            idCode?.Length == 29 ? new string(new[] { 1, 3, 6, 10, 14, 20, 24, 28 }.Select(i => idCode[i]).ToArray()) : idCode;

        private static string Normalise(string s) => new string((s ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();

        private static string Value(XDocument doc, string name) => doc.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

        private static async Task<IResult> Handle(string op, HttpRequest request, ServerData data)
        {
            XDocument doc;
            try
            {
                doc = XDocument.Parse(await Reply.TextAsync(request));
            }
            catch (Exception)
            {
                return Reply.Body("Request is not XML", "text/plain", 400);
            }

            var registrations = data.ReadJson<List<Registration>>("vrs/registrations.json") ?? new List<Registration>();
            var settings = new Settings
            {
                Country = uint.TryParse(Value(doc, "country"), out var country) ? country : 0,
                DatabaseVersion = Value(doc, "database_version")
            };

            switch (op.ToLowerInvariant())
            {
                case "licenseplaterequest":
                {
                    var plate = Value(doc, "license_plate_reg");
                    var found = registrations.Where(r => Normalise(r.Plate) == Normalise(plate) && Normalise(plate) != string.Empty).ToList();
                    var reply = new LicensePlateReply { Settings = settings, LicensePlateInfo = new LicensePlateInfo { VehicleRegistration = plate } };
                    Fill(reply.LicensePlateInfo, found, plate);
                    return Logged(Value(doc, "id_code"), plate, reply, 1, LicensePlateSerializer);
                }
                case "vincoderequest":
                {
                    var vin = Value(doc, "vin_code_reg");
                    var found = registrations.Where(r => Normalise(r.Vin) == Normalise(vin) && Normalise(vin) != string.Empty).ToList();
                    var reply = new VINReply { Settings = settings, VINInfo = new VINInfo { VehicleRegistration = vin } };
                    Fill(reply.VINInfo, found, vin);
                    return Logged(Value(doc, "id_code"), vin, reply, 2, new XmlSerializer(typeof(VINReply)));
                }
                case "vrddatarequest":
                {
                    var regId = Value(doc, "reg_id");
                    // The Netherlands sends the plate as reg_id; vrd_result is the JSON object RegisterDataViewModel reads.
                    var registration = registrations.FirstOrDefault(r => (r.RegId == regId || Normalise(r.Plate) == Normalise(regId)) && !string.IsNullOrEmpty(regId));
                    var text = registration?.Data == null ? null : System.Text.Json.JsonSerializer.Serialize(registration.Data);
                    return Reply.Xml(new VrdDataReply { Settings = settings, VrdDataInfo = new VrdDataInfo { VrdResult = text, VrdVersion = Value(doc, "vrd_version") } });
                }
                case "vrsdatarequest":
                {
                    var idCode = Value(doc, "id_code");
                    DateTime.TryParseExact(Value(doc, "start_time"), "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.None, out var from);
                    var results = Log.Where(l => LicenceOf(l.IdCode) == LicenceOf(idCode) && !string.IsNullOrEmpty(idCode) && l.At >= from).Select(l => new VrsData
                    {
                        RequestDate = l.At.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                        VrsResponse = l.Reply,
                        VrsResponseType = l.Type
                    });
                    return Reply.Xml(new VrsDataReply { Results = ToResults(results) });
                }
                default:
                    return Reply.Body("Unknown operation " + op, "text/plain", 404);
            }
        }

        private static void Fill(VehicleResultInfo info, List<Registration> found, string asked)
        {
            // No status_desc_ext on a miss: the app then shows its own text for the extended code.
            info.RequestStatus = Normalise(asked) == string.Empty
                ? Status(NoRegistrationMatch, "Empty request", EmptyRequestMessage, string.Empty)
                : found.Count == 0
                    ? Status(NoRegistrationMatch, "No registration match", EmptyDataProviderResult, string.Empty)
                    : Status(RegistrationMatch, "Registration match", ValidResult, string.Empty);
            info.RegistrationQuantity = (uint)found.Count;
            info.Results = ToResults(found.Select(r => new VehicleResult
            {
                RegistrationDescription = r.Description,
                RegistrationId = r.RegId,
                QUALARAQuantity = (uint)(r.RecIds?.Length ?? 0),
                QUALARAStatus = new QUALARAStatus { StatusCodeExt = (r.RecIds?.Length > 0 ? ValidResult : EmptyQualaraResult).ToString(), StatusCodeDescExt = string.Empty },
                QUALARAResults = ToResults((r.RecIds ?? new uint[0]).Select(id => new QUALARAResult { RecId = id, Description = r.Description })),
                ResultInfoTable = new Results<ResultInfo>(),
                VehicleProperties = new VehicleProperties { WeightInKg = r.WeightKg }
            }));
        }

        private static RequestStatus Status(int code, string desc, int ext, string descExt) =>
            new RequestStatus { StatusCode = code, StatusDescription = desc, StatusCodeExt = ext, StatusDescriptionExt = descExt };

        private static Results<T> ToResults<T>(IEnumerable<T> items)
        {
            var results = new Results<T>();
            foreach (var item in items)
            {
                results.Add(item);
            }
            return results;
        }

        private static XmlSerializer WithoutColour()
        {
            var overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(LicensePlateInfo), nameof(LicensePlateInfo.CheLpColor), new XmlAttributes { XmlIgnore = true });
            return new XmlSerializer(typeof(LicensePlateReply), overrides);
        }

        private static IResult Logged<T>(string idCode, string registration, T reply, int type, XmlSerializer serializer)
        {
            var result = Reply.Xml(reply, serializer);
            using (var writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, reply);
                Log.Enqueue((idCode, DateTime.Now, registration, writer.ToString(), type));
            }
            return result;
        }
    }
}
