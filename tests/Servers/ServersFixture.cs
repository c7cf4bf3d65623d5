using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using QUALARA.Stubs.Servers;
using Xunit;

namespace QUALARA.Tests.Servers
{
    /// <summary>Runs the replacement servers in-process on a free port of 127.0.0.1 with the repository's data folder.</summary>
    public class ServersFixture : IAsyncLifetime
    {
        private WebApplication _app;

        /// <summary>e.g. http://127.0.0.1:41234 (no trailing slash).</summary>
        public string Address { get; private set; }

        public string DataFolder { get; private set; }

        public async Task InitializeAsync()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "Servers", "data")))
            {
                dir = dir.Parent;
            }
            // Outside the repository, the copy the Servers project puts beside the test assembly.
            DataFolder = dir != null ? Path.Combine(dir.FullName, "stubs", "Servers", "data") : Path.Combine(AppContext.BaseDirectory, "data");
            _app = ServersApp.Create(new[] { "--urls", "http://127.0.0.1:0", "--data", DataFolder, "--Logging:LogLevel:Default", "Warning" });
            await _app.StartAsync();
            Address = _app.Urls.First().TrimEnd('/');
        }

        public async Task DisposeAsync()
        {
            await _app.StopAsync();
            await _app.DisposeAsync();
        }
    }

    [CollectionDefinition("Servers")]
    public class ServersCollection : ICollectionFixture<ServersFixture>
    {
    }
}
