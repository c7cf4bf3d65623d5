// Stand-in for the vendor's web services the app calls (download server, update service, VRS,
// knowledge base, config and app-configuration services, OCR, subscription and app-store sign-in):
// one ASP.NET Core program whose endpoints answer from their input and the data folder
// (stubs/Servers/data, or --data DIR, or QUALARA_SERVERS_DATA). Start with
//   dotnet run --project stubs/Servers -- --urls http://127.0.0.1:PORT
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace QUALARA.Stubs.Servers
{
    public static class ServersApp
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>Builds the app with every endpoint mapped; the caller starts it.</summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            string root = builder.Configuration["data"] ?? Environment.GetEnvironmentVariable("QUALARA_SERVERS_DATA");
            if (string.IsNullOrWhiteSpace(root))
            {
                root = Path.Combine(builder.Environment.ContentRootPath, "data");
                if (!Directory.Exists(root))
                {
                    root = Path.Combine(AppContext.BaseDirectory, "data");
                }
            }

            var data = new ServerData(Path.GetFullPath(root));
            var app = builder.Build();

            Ocr.UseSuffixRouting(app);
            app.UseRouting();
            app.MapGet("/", () => Results.Text("QUALARA replacement servers, data: " + data.Root, "text/plain"));
            Downloads.Map(app, data);
            UpdateService.Map(app, data);
            Vrs.Map(app, data);
            KnowledgeBase.Map(app, data);
            ConfigServices.Map(app, data);
            Ocr.Map(app);
            Refusals.Map(app);
            return app;
        }
    }

    /// <summary>The data folder; every path handed out stays inside it.</summary>
    public class ServerData
    {
        public ServerData(string root)
        {
            Root = root;
        }

        public string Root { get; }

        /// <summary>Full path of a file below the root, or null when the path leaves the root.</summary>
        public string PathOf(string relative)
        {
            var full = Path.GetFullPath(Path.Combine(Root, relative ?? string.Empty));
            return full.StartsWith(Root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
        }

        public T ReadJson<T>(string relative) where T : class
        {
            var path = PathOf(relative);
            return path != null && File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : null;
        }
    }

    /// <summary>Reply bodies: every one goes out with its Content-Length.</summary>
    public static class Reply
    {
        public static IResult Body(string text, string contentType, int status = 200)
        {
            return Results.Text(text, contentType, Encoding.UTF8, status);
        }

        /// <summary>The JSON "Data" envelope the 010, 015 and 017 clients unwrap.</summary>
        public static IResult Data(object value, int status = 200)
        {
            return Body(JsonConvert.SerializeObject(new { Data = value }), "application/json", status);
        }

        public static IResult Xml<T>(T value, XmlSerializer serializer = null)
        {
            serializer ??= new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    serializer.Serialize(writer, value);
                }
                return Body(Encoding.UTF8.GetString(stream.ToArray()), "application/xml");
            }
        }

        /// <summary>Fills {host}, {port} and {server} in data-file values from the request.</summary>
        public static string Expand(string value, HttpRequest request)
        {
            if (value == null)
            {
                return null;
            }
            var port = request.Host.Port ?? (request.IsHttps ? 443 : 80);
            return value.Replace("{server}", request.Scheme + "://" + request.Host.Value)
                .Replace("{host}", request.Host.Host)
                .Replace("{port}", port.ToString());
        }

        public static async System.Threading.Tasks.Task<string> TextAsync(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync();
            }
        }
    }
}
