// Part of the replacement servers (stubs/Servers): the vehicle registration service (VRS) that 018
// FennozoVRSClient posts XML to, directly (VehicleRegistrationService/VehicleRegistrationService/{op})
// or through the gateway (/QUALARAProxyService/VehicleRegistrationService/{op}). Plates and VINs are
// looked up in data/vrs/registrations.json; a match answers with its registration and rec_ids (and, for
// vrddatarequest, its Data as a JSON object), an unknown registration with NoRegistrationMatch /
// EmptyDataProviderResult. The reply classes below
// repeat the XmlRoot names, namespaces and element names of 018's Models/VRSReply.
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

namespace QUALARA.Stubs.Servers
{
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
        public const string Ns = "http://schemas.fennozo.com/service";

        // 018 BasicStatus / ExtendedStatus values.
        private const int RegistrationMatch = 0x08, NoRegistrationMatch = 0x09;
        private const int ValidResult = 0x00, EmptyQualaraResult = 0x01, EmptyRequestMessage = 0x05, EmptyDataProviderResult = 0x09;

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
            var settings = new ReplySettings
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
                    return Logged(Value(doc, "id_code"), plate, reply, 1);
                }
                case "vincoderequest":
                {
                    var vin = Value(doc, "vin_code_reg");
                    var found = registrations.Where(r => Normalise(r.Vin) == Normalise(vin) && Normalise(vin) != string.Empty).ToList();
                    var reply = new VinReply { Settings = settings, VinInfo = new VinInfo { VehicleRegistration = vin } };
                    Fill(reply.VinInfo, found, vin);
                    return Logged(Value(doc, "id_code"), vin, reply, 2);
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
                    }).ToList();
                    return Reply.Xml(new VrsDataReply { Results = results });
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
            info.Results = found.Select(r => new VehicleResult
            {
                RegistrationDescription = r.Description,
                RegistrationId = r.RegId,
                QualaraQuantity = (uint)(r.RecIds?.Length ?? 0),
                QualaraStatus = new QualaraStatus { StatusCodeExt = (r.RecIds?.Length > 0 ? ValidResult : EmptyQualaraResult).ToString(), StatusCodeDescExt = string.Empty },
                QualaraResults = (r.RecIds ?? new uint[0]).Select(id => new QualaraResult { RecId = id, Description = r.Description }).ToList(),
                ResultInfoTable = new List<ResultInfo>(),
                VehicleProperties = new VehicleProperties { WeightInKg = r.WeightKg }
            }).ToList();
        }

        private static RequestStatus Status(int code, string desc, int ext, string descExt) =>
            new RequestStatus { StatusCode = code, StatusDescription = desc, StatusCodeExt = ext, StatusDescriptionExt = descExt };

        private static IResult Logged<T>(string idCode, string registration, T reply, int type)
        {
            var result = Reply.Xml(reply);
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, reply);
                Log.Enqueue((idCode, DateTime.Now, registration, writer.ToString(), type));
            }
            return result;
        }
    }

    public class ReplySettings
    {
        [XmlElement("country")] public uint Country { get; set; }
        [XmlElement("database_version")] public string DatabaseVersion { get; set; }
    }

    public class RequestStatus
    {
        [XmlElement("status_code")] public int StatusCode { get; set; }
        [XmlElement("status_desc")] public string StatusDescription { get; set; }
        [XmlElement("status_code_ext")] public int StatusCodeExt { get; set; }
        [XmlElement("status_desc_ext")] public string StatusDescriptionExt { get; set; }
    }

    public class QualaraStatus
    {
        [XmlElement("status_code_ext")] public string StatusCodeExt { get; set; }
        [XmlElement("status_desc_ext")] public string StatusCodeDescExt { get; set; }
    }

    public class QualaraResult
    {
        [XmlElement("rec_id")] public uint RecId { get; set; }
        [XmlElement("desc")] public string Description { get; set; }
        [XmlElement("qualara_file_version")] public string FileVersion { get; set; }
        [XmlElement("qualara_file_name")] public string FileName { get; set; }
    }

    public class ResultInfo
    {
        [XmlElement("result_info_code")] public string ResultInfoCode { get; set; }
        [XmlElement("result_info_desc")] public string ResultInfoDescription { get; set; }
    }

    public class VehicleProperties
    {
        [XmlElement("weight_in_kg")] public uint? WeightInKg { get; set; }
    }

    public class VehicleResult
    {
        [XmlElement("reg_description")] public string RegistrationDescription { get; set; }
        [XmlElement("reg_id")] public string RegistrationId { get; set; }
        [XmlElement("qualara_qty")] public uint QualaraQuantity { get; set; }
        [XmlElement("qualara_status")] public QualaraStatus QualaraStatus { get; set; }
        [XmlArray("qualara_results"), XmlArrayItem("qualara_result")] public List<QualaraResult> QualaraResults { get; set; }
        [XmlArray("result_info_table"), XmlArrayItem("result_info")] public List<ResultInfo> ResultInfoTable { get; set; }
        [XmlElement("vehicle_properties")] public VehicleProperties VehicleProperties { get; set; }
    }

    public abstract class VehicleResultInfo
    {
        [XmlElement("req_status")] public RequestStatus RequestStatus { get; set; }
        [XmlElement("reg_qty")] public uint RegistrationQuantity { get; set; }
        [XmlIgnore] public abstract string VehicleRegistration { get; set; }
        [XmlIgnore] public abstract List<VehicleResult> Results { get; set; }
    }

    public class LicensePlateInfo : VehicleResultInfo
    {
        [XmlElement("license_plate_reg")] public override string VehicleRegistration { get; set; }
        [XmlArray("license_plate_results"), XmlArrayItem("license_plate_result")] public override List<VehicleResult> Results { get; set; }
    }

    public class VinInfo : VehicleResultInfo
    {
        [XmlElement("vin_code_reg")] public override string VehicleRegistration { get; set; }
        [XmlArray("vin_code_results"), XmlArrayItem("vin_code_result")] public override List<VehicleResult> Results { get; set; }
    }

    [XmlRoot("lp_reply", IsNullable = false, Namespace = Vrs.Ns), XmlType(AnonymousType = true)]
    public class LicensePlateReply
    {
        [XmlElement("license_plate_info")] public LicensePlateInfo LicensePlateInfo { get; set; }
        [XmlElement("settings")] public ReplySettings Settings { get; set; }
    }

    [XmlRoot("vc_reply", IsNullable = false, Namespace = Vrs.Ns), XmlType(AnonymousType = true)]
    public class VinReply
    {
        [XmlElement("vin_code_info")] public VinInfo VinInfo { get; set; }
        [XmlElement("settings")] public ReplySettings Settings { get; set; }
    }

    public class VrdDataInfo
    {
        [XmlElement("vrd_result")] public string VrdResult { get; set; }
        [XmlElement("vrd_version")] public string VrdVersion { get; set; }
    }

    [XmlRoot("vrd_reply", IsNullable = false, Namespace = Vrs.Ns), XmlType(AnonymousType = true)]
    public class VrdDataReply
    {
        [XmlElement("vrd_info")] public VrdDataInfo VrdDataInfo { get; set; }
        [XmlElement("settings")] public ReplySettings Settings { get; set; }
    }

    public class VrsData
    {
        [XmlElement("request_date")] public string RequestDate { get; set; }
        [XmlElement("vrs_response")] public string VrsResponse { get; set; }
        [XmlElement("vrs_response_type")] public int VrsResponseType { get; set; }
    }

    [XmlRoot("vrs_reply", IsNullable = false, Namespace = Vrs.Ns), XmlType(AnonymousType = true)]
    public class VrsDataReply
    {
        [XmlArray("vrs_results"), XmlArrayItem("vrs_data")] public List<VrsData> Results { get; set; }
    }
}
