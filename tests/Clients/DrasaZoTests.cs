/*
 * Tests the DrasaZo client against a LocalHttpServer that serves a data config and a 1000-byte zip
 * with byte ranges, and answers 404 for everything else. The first test reads the config, then
 * completes two partial files with the same client and checks the requested ranges and final
 * bytes. The second test checks that a missing config maps to DownloadResourceNotFoundException
 * with its status and URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo;
using com.fennozo.DrasaZo.Api.Exceptions;
using Xunit;

namespace QUALARA.Tests.Clients
{
    public class DrasaZoTests
    {
        /// <summary>
        /// Each byte is (i * 7) truncated to a byte, e.g. i = 37 gives 259, which becomes 3. The
        /// pattern repeats only every 256 bytes, so a range sent at the wrong offset changes the
        /// final comparison.
        /// </summary>
        private static readonly byte[] ZipBytes = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();

        /// <summary>
        /// The handler runs on the server's background task while the test reads the list, hence
        /// the lock; a request without a Range header is recorded as null.
        /// </summary>
        private static LocalHttpServer StartUpdateServer(List<string> ranges)
        {
            return new LocalHttpServer(ctx =>
            {
                var path = ctx.Request.Url.AbsolutePath;
                if (path == "/QUALARAUpdates/android/dataConfig.json")
                {
                    // DataRelease 2024 and LatestDatabase 5 match the zip path served below and
                    // the selection file URL the test expects.
                    var json = "{\"DataRelease\":\"2024\",\"LatestDatabase\":\"5\",\"ReleaseFileName\":\"release.zip\",\"ReleaseFileSize\":1000,\"FirstUpdate\":\"3\",\"FinalUpdate\":false}";
                    LocalHttpServer.Write(ctx.Response, 200, "application/json", Encoding.UTF8.GetBytes(json));
                }
                else if (path == "/QUALARAUpdates/2024/5/norlato_5.zip")
                {
                    var range = ctx.Request.Headers["Range"];
                    lock (ranges) { ranges.Add(range); }
                    if (range == null)
                    {
                        LocalHttpServer.Write(ctx.Response, 200, "application/zip", ZipBytes);
                        return;
                    }
                    // Both ends must be present. For "bytes=400-1000", from = 400 and to =
                    // min(1000, 999) = 999, giving Content-Range "bytes 400-999/1000" and 600
                    // bytes with status 206.
                    var parts = range.Substring("bytes=".Length).Split('-');
                    long from = long.Parse(parts[0]);
                    long to = Math.Min(long.Parse(parts[1]), ZipBytes.Length - 1);
                    ctx.Response.AddHeader("Content-Range", $"bytes {from}-{to}/{ZipBytes.Length}");
                    LocalHttpServer.Write(ctx.Response, 206, "application/zip", ZipBytes.Skip((int)from).Take((int)(to - from + 1)).ToArray());
                }
                else
                {
                    // The ios config request in MissingFileBecomesResourceNotFound ends up here.
                    LocalHttpServer.Write(ctx.Response, 404, "text/html", Encoding.UTF8.GetBytes("<html><h2>missing</h2></html>"));
                }
            });
        }

        /// <summary>
        /// Discards every progress report; the downloads are checked only by their resulting bytes.
        /// </summary>
        private sealed class NoProgress : IProgress<double> { public void Report(double value) { } }

        /// <summary>
        /// An address typed with a trailing slash reaches the same server; the next resumed download
        /// of the same client sizes the file with no range left over from the first.
        /// </summary>
        [Theory]
        [InlineData("http://127.0.0.1")]
        [InlineData("http://127.0.0.1/")]
        public async Task ReadsDataConfigAndResumesPartialDownloadWithRange(string address)
        {
            var ranges = new List<string>();
            using var server = StartUpdateServer(ranges);
            // The host and the port are passed separately; both InlineData forms of the host must
            // reach the same server.
            using var client = new DrasaZoClientBuilder().SetDownloadServer(address, (uint)server.Port).Build();

            // Installed version "4" against LatestDatabase "5" is what makes an update available.
            var check = await client.Database.CheckAvailableDatabaseUpdates("4", "android", CancellationToken.None);
            Assert.True(check.UpdateAvailable);
            Assert.Equal("5", check.DBVersion);
            Assert.Equal("QUALARAUpdates/2024/5/norlato_5.zip", check.DatabaseSelectionFile.Url);

            var dir = Path.Combine(Path.GetTempPath(), "drasazo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // A 400-byte prefix stands in for an interrupted download, so the client must ask
                // for the rest from offset 400.
                File.WriteAllBytes(Path.Combine(dir, "norlato_5.zip"), ZipBytes.Take(400).ToArray());

                await client.Data.DownloadDataAsync(check.DatabaseSelectionFile.Url, dir, CancellationToken.None, new NoProgress());

                Assert.Equal(ZipBytes, File.ReadAllBytes(Path.Combine(dir, "norlato_5.zip")));
                // The client asks up to the full size, 1000, which the server clamps to the last
                // index, 999.
                Assert.Contains("bytes=400-1000", ranges);

                var again = Directory.CreateDirectory(Path.Combine(dir, "again")).FullName;
                // A second partial file of 700 bytes in another folder, downloaded with the same
                // client, must be completed from its own size. A range reused from the first
                // download would not reproduce the exact bytes checked below.
                File.WriteAllBytes(Path.Combine(again, "norlato_5.zip"), ZipBytes.Take(700).ToArray());
                await client.Data.DownloadDataAsync(check.DatabaseSelectionFile.Url, again, CancellationToken.None, new NoProgress());
                Assert.Equal(ZipBytes, File.ReadAllBytes(Path.Combine(again, "norlato_5.zip")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public async Task MissingFileBecomesResourceNotFound()
        {
            using var server = StartUpdateServer(new List<string>());
            using var client = new DrasaZoClientBuilder().SetDownloadServer("http://127.0.0.1", (uint)server.Port).Build();

            var ex = await Assert.ThrowsAsync<DownloadResourceNotFoundException>(
                () => client.Database.RetrieveDatabaseConfigFile("ios", CancellationToken.None));
            // The server's 404 status and the requested URL are carried on the exception.
            Assert.Equal(404, ex.HttpStatusCode);
            Assert.EndsWith("/QUALARAUpdates/ios/dataConfig.json", ex.RequestUrl);
        }
    }
}
