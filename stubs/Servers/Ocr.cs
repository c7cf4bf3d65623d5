// Part of the replacement servers (stubs/Servers): a plain stand-in for the OCR service that 015
// OCRServiceClient calls (Numberplate/RecogniseBytes, NumberplateAustria/RecogniseBytes, Vin/Recognise,
// and the multipart Numberplate/Recognise). Real text recognition is out of reach, so the answer is
// derived from the uploaded image by decoding a barcode in it (ZXing.Net, image decoded with
// SkiaSharp): its text is the recognised plate or VIN. An image without a readable code gives no match.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Business.OCREntities;
using SkiaSharp;
using ZXing;

namespace QUALARA.Stubs.Servers
{
    public static class Ocr
    {
        private static readonly string[] Operations =
            { "/Numberplate/RecogniseBytes", "/NumberplateAustria/RecogniseBytes", "/Vin/Recognise", "/Numberplate/Recognise" };

        /// <summary>The OCR base address may carry a path (e.g. .../UpdateService/api/): the operation is its tail.</summary>
        public static void UseSuffixRouting(WebApplication app)
        {
            app.Use((context, next) =>
            {
                var path = context.Request.Path.Value ?? string.Empty;
                var op = Operations.FirstOrDefault(o => path.TrimEnd('/').EndsWith(o, StringComparison.OrdinalIgnoreCase));
                if (op != null)
                {
                    context.Request.Path = op;
                }
                return next(context);
            });
        }

        public static void Map(WebApplication app)
        {
            app.MapPost("/Numberplate/RecogniseBytes", async (HttpRequest request) =>
            {
                var (form, text) = await Read(request);
                if (form == null) return BadRequest();
                // Each answer holds at most one match, with a fixed confidence of 1, because the
                // barcode decode yields one text or none.
                return Reply.Data(new NumberplateOCRResultViewModel
                {
                    Country = (int?)form["Country"],
                    State = (string)form["CountryState"],
                    Matches = text == null ? new NumberplateOCRMatchViewModel[0] : new[] { new NumberplateOCRMatchViewModel { RegistrationMatch = text, Confidence = 1f } }
                });
            });
            app.MapPost("/Numberplate/Recognise", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType) return BadRequest();
                var form = await request.ReadFormAsync();
                var file = form.Files["file"];
                if (file == null) return BadRequest();
                using (var stream = new MemoryStream())
                {
                    await file.CopyToAsync(stream);
                    var text = Decode(stream.ToArray());
                    return Reply.Data(new NumberplateOCRResultViewModel
                    {
                        Country = int.TryParse(form["Country"], out var country) ? country : (int?)null,
                        State = form["CountryState"],
                        Matches = text == null ? new NumberplateOCRMatchViewModel[0] : new[] { new NumberplateOCRMatchViewModel { RegistrationMatch = text, Confidence = 1f } }
                    });
                }
            });
            app.MapPost("/NumberplateAustria/RecogniseBytes", async (HttpRequest request) =>
            {
                var (form, text) = await Read(request);
                if (form == null) return BadRequest();
                // The decoded text is split at its first space into the two parts of the Austrian
                // plate. For example, "W 12345" gives ("W", "12345"), while "12345" with no space
                // gives ("", "12345").
                var parts = (text ?? string.Empty).Split(new[] { ' ' }, 2);
                var plate = parts.Length == 2 ? new NumberplateAustria(parts[0], parts[1]) : new NumberplateAustria(string.Empty, parts[0]);
                return Reply.Data(new NumberplateAustriaOCRResultViewModel
                {
                    Country = (int?)form["Country"],
                    Matches = text == null ? new NumberplateAustriaOCRMatchViewModel[0] : new[] { new NumberplateAustriaOCRMatchViewModel(new[] { plate }, 1f) }
                });
            });
            app.MapPost("/Vin/Recognise", async (HttpRequest request) =>
            {
                var (form, text) = await Read(request);
                if (form == null) return BadRequest();
                return Reply.Data(text == null ? new VinOcrResult[0] : new[] { new VinOcrResult(text, 1.0) });
            });
        }

        private static IResult BadRequest() => Reply.Data(new { StatusCode = 400, Message = "No image in the request" }, 400);

        /// <summary>The JSON request and the text of the barcode in its image (File as Base64, or ImageBytes as hex or Base64).</summary>
        private static async Task<(JObject Form, string Text)> Read(HttpRequest request)
        {
            JObject form;
            try
            {
                form = JObject.Parse(await Reply.TextAsync(request));
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return (null, null);
            }
            var image = Bytes((string)form["File"]) ?? Bytes((string)form["ImageBytes"]);
            return image == null ? (null, null) : (form, Decode(image));
        }

        private static byte[] Bytes(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            var hex = value.Replace("-", string.Empty);
            if (hex.Length % 2 == 0 && hex.All(Uri.IsHexDigit))
            {
                return Convert.FromHexString(hex);
            }
            try
            {
                return Convert.FromBase64String(value);
            }
            catch (System.FormatException)
            {
                return null;
            }
        }

        /// <summary>Text of the first barcode found in the image, or null.</summary>
        public static string Decode(byte[] image)
        {
            SKBitmap decoded;
            try
            {
                decoded = SKBitmap.Decode(image);
            }
            catch (ArgumentNullException)
            {
                return null; // not an image format Skia knows
            }
            using (var bitmap = decoded)
            {
                if (bitmap == null) return null;
                var gray = bitmap.Pixels.Select(c => (byte)((c.Red * 299 + c.Green * 587 + c.Blue * 114) / 1000)).ToArray();
                var source = new RGBLuminanceSource(gray, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.Gray8);
                var reader = new BarcodeReaderGeneric { AutoRotate = true };
                reader.Options.TryHarder = true;
                return reader.Decode(source)?.Text;
            }
        }
    }
}
