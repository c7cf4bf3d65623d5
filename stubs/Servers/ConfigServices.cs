// Part of the replacement servers (stubs/Servers): the config service that 010 ConfigServiceClient
// calls (Config/LatestAvailableQUALARAConfig, answered from data/config/{licencecode}.json or
// data/config/default.json, in the JSON "Data" envelope) and the app-configuration service that
// 007 AppConfiguration asks for one value (configuration/?key=K, from data/appconfiguration.json;
// {server}, {host} and {port} in a value become this server's own address).
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using com.fennozo.ConfigBusinessEntities;

namespace QUALARA.Stubs.Servers
{
    public static class ConfigServices
    {
        public class PredefinedConfig
        {
            public string Version;
            public string Content;
        }

        public static void Map(WebApplication app, ServerData data)
        {
            app.MapGet("/Config/LatestAvailableQUALARAConfig", (HttpRequest request) =>
            {
                string licence = request.Query["licencecode"];
                var config = (string.IsNullOrWhiteSpace(licence) || Path.GetFileName(licence) != licence ? null : data.ReadJson<PredefinedConfig>("config/" + licence + ".json"))
                             ?? data.ReadJson<PredefinedConfig>("config/default.json");
                if (!Version.TryParse(new QUALARAConfigFilter { CurrentVersion = request.Query["currentversion"] }.CurrentVersion, out var current))
                {
                    return Reply.Data(new { StatusCode = 400, Message = "currentversion is not MAJOR.MINOR" }, 400);
                }
                bool newer = config != null && new Version(config.Version) > current;
                return Reply.Data(new PredefinedQUALARAConfigurationViewModel
                {
                    QUALARAConfigurationAvailable = newer,
                    ConfigurationContent = newer ? config.Content : null
                });
            });

            app.MapGet("/configuration", (HttpRequest request) =>
            {
                var values = data.ReadJson<Dictionary<string, string>>("appconfiguration.json") ?? new Dictionary<string, string>();
                string key = request.Query["key"];
                return key != null && values.TryGetValue(key, out var value)
                    ? Reply.Body(Reply.Expand(value, request), "text/plain")
                    : Reply.Body("No value for key " + key, "text/plain", 404);
            });
        }
    }
}
