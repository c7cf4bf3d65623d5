/*
 * Points the settings at a local documents server with English language and internet marked
 * available, then asks the doc service for the privacy statement. The test checks that the
 * resolved URL and size match the file served from the data folder. It then builds a viewer page
 * from them, which must be a PDFViewerPage and must record the same path as the document to view.
 */
using System.IO;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Views;
using QUALARA.Tests.Servers;
using QUALARA.Tests.Views;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>Documents: the privacy statement is found on the documents server and opens in the PDF viewer page.</summary>
    [Collection("DeviceFolder")]
    public class DocumentJobsTests
    {
        [Fact(Timeout = 60000)]
        public async Task PrivacyStatement_OnTheDocumentsServer_OpensInThePdfViewer()
        {
            // Initialises the views environment before any page is built.
            ViewsFixture.Init();
            var servers = new ServersFixture();
            await servers.InitializeAsync();
            try
            {
                QUALARAFunctions.InternetAvailable = InternetAvailability.AVAILABLE;
                // Each run gets a new temp subfolder for the service's files.
                QUALARAFunctions.TempPath = Directory.CreateTempSubdirectory("docs").FullName;
                SystemSettings.Instance.QUALARA_Language = QUALARALocale.LOCALE_ENU;
                SystemSettings.Instance.DocBaseAddress = servers.Address;

                var service = new FennozoDocService(FennozoDocType.PRIVACY_STATEMENT);
                await service.GetPathToDocument();

                // The same relative path serves the file over HTTP and locates it under
                // DataFolder, so the expected URL and byte length come from one source.
                const string document = "qualara-documents/Privacy_Policy/enu/Fennozo_Privacy_Policy_enu.pdf";
                Assert.Equal(servers.Address + "/" + document, service.ModDocumentPath);
                Assert.Equal(new FileInfo(Path.Combine(servers.DataFolder, document)).Length, service.FileSize);
                var page = new DocumentViewerBuilder().SetFilePath(service.ModDocumentPath).SetTitle("Privacy").SetFileSize(service.FileSize).Build();
                Assert.IsType<PDFViewerPage>(page);
                Assert.Equal(service.ModDocumentPath, QUALARAFunctions.DocToView.FilePath);
            }
            finally
            {
                // Runs in finally, so the servers stop even when an assertion fails.
                await servers.DisposeAsync();
            }
        }
    }
}
