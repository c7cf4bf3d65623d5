/*
 * Works out whether a localized PDF (FAQ, license agreement or privacy statement) should be shown
 * from the document server or from a copy in the temp folder. GetPathToDocument builds the file
 * name from the app language. When the network is not marked unavailable, it asks the server for
 * the remote size and compares that with any local copy. It writes the outcome to ModDocumentPath
 * and FileSize, so callers must await it before reading those two fields, which start as an empty
 * string and 0.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using com.fennozo.DrasaZo;
using QUALARA.Fennozo.Globals;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using QUALARA.Fennozo.Resources.Mobile;
using System.IO;

namespace QUALARA.Mobile.App.Models
{
    public class FennozoDocService
    {
        private static readonly IQualaraLogger _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();

        /// <summary>
        /// Byte size of the chosen document, from the server or from disk; 0 when neither is
        /// available.
        /// </summary>
        public long FileSize;
        private FennozoDocType _docType;
        /// <summary>
        /// Holds either DocBaseAddress + "/" + the relative server path, or a full local file path,
        /// or an empty string when no document was found.
        /// </summary>
        public string ModDocumentPath = string.Empty;

        public FennozoDocService(FennozoDocType type) { _docType = type; }
        public FennozoDocType GetDocumentType()
        {
            return _docType;
        }


        /// <summary>
        /// Traced decisions: a server size of 120000 against a local size of 118000 gives the
        /// server URL and deletes the local copy. Offline (server size 0) with a local copy gives
        /// the local path, and equal sizes also keep the local path. Any exception is logged and
        /// leaves both fields as they were.
        /// </summary>
        public async Task GetPathToDocument()
        {
            string fennozoDocument = string.Empty;
            long? serverDocSize = 0;
            long? localDocSize = 0;
            string uriString = string.Empty;

            var uriService = new Language();

            var defaultLocale = "ENU".ToLower();
            bool fileExists = false;

            try
            {
                // Single throws when no language, or more than one, matches the current
                // QUALARA_Language; that lands in the catch and skips the whole lookup.
                defaultLocale = uriService.LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageAbbreviation.ToLower();


                // An empty abbreviation falls back to "enu"; otherwise an abbreviation such as
                // "DEU" becomes "deu" and the FAQ name becomes "faq_deu.pdf".
                if (string.IsNullOrEmpty(defaultLocale))
                {
                    defaultLocale = "ENU".ToLower();
                }
                switch (_docType)
                {
                    case FennozoDocType.FAQ:
                        fennozoDocument = "faq_" + defaultLocale + ".pdf";
                        break;
                    case FennozoDocType.LICENSE_AGREEMENT:
                        fennozoDocument = "license_agreement_" + defaultLocale + ".pdf";
                        break;
                    case FennozoDocType.PRIVACY_STATEMENT:
                        fennozoDocument = "Fennozo_Privacy_Policy_" + defaultLocale + ".pdf";
                        break;
                }
                // CHECKING also counts as online here, so a size query is attempted while
                // NetworkStatus is still probing the connection.
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    _qualaraLogger.Info("Checking server FAQ doc size");

                    var cancellationTokenSource = new CancellationTokenSource();

                    switch (_docType)
                    {
                        case FennozoDocType.FAQ:                           
                            // For example, locale "deu" gives
                            // "qualara-documents/faq/deu/faq_deu.pdf"; the same relative path is
                            // later appended to DocBaseAddress to form the server URL.
                            uriString = "qualara-documents/faq/" + defaultLocale + "/" + fennozoDocument;
                            break;
                        case FennozoDocType.LICENSE_AGREEMENT:
                            uriString = "qualara-documents/license_agreements/" + defaultLocale + "/" + fennozoDocument;
                            break;
                        case FennozoDocType.PRIVACY_STATEMENT:
                            uriString = "qualara-documents/Privacy_Policy/" + defaultLocale + "/" + fennozoDocument;
                            break;
                    }
                    // The client takes the proxy-bypass setting and the document base address, and
                    // is disposed right after the single size query.
                    using (var client = new DrasaZoClientBuilder()
                       .SetBypassSystemProxy(SystemSettings.Instance.BypassSystemProxy)
                       .SetDownloadServer(SystemSettings.Instance.DocBaseAddress, 0)
                       .Build())
                    {
                        long size = await client.Data.GetSizeAsync(uriString, cancellationTokenSource.Token);
                        serverDocSize = size;
                        _qualaraLogger.Info($"{uriString} : {serverDocSize}");
                    }
                }
                else
                {
                    // With a server size of 0 the server branch below can never be taken.
                    serverDocSize = 0;
                }

                //Check if document exists
                var localFilePath = Path.Combine(QUALARAFunctions.TempPath, fennozoDocument);

                if (File.Exists(localFilePath))
                {
                    fileExists = true;
                    var fi = new FileInfo(localFilePath);
                    localDocSize = fi.Length;
                    _qualaraLogger.Info($"local FAQ found: {localFilePath}, size: {localDocSize}");
                }
                else
                {
                    fileExists = false;
                    localDocSize = 0;
                }


                // Size is the only freshness test: any mismatch, larger or smaller, prefers the
                // server; with no local file the local size is 0, so any positive server size
                // wins.
                if (serverDocSize > 0 && serverDocSize != localDocSize)
                {
                    //return the server document

                    ModDocumentPath = SystemSettings.Instance.DocBaseAddress + "/" + uriString;

                    FileSize = serverDocSize.Value;
                    // Once deleted, a later offline call finds no local copy and ends with an
                    // empty path.
                    File.Delete(localFilePath);
                    _qualaraLogger.Info("Removed local document. Use server document");
                    return;

                }
                else
                {
                    if (fileExists)
                    {
                        //return the local document
                        ModDocumentPath = localFilePath;
                        FileSize = localDocSize.Value;
                        return;
                    }

                }

                // Reached only when the server size is 0 and no local copy exists.
                ModDocumentPath = string.Empty;
                FileSize = 0;
            }
            catch (Exception e)
            {
                // The inner exception is logged on its own so the underlying cause of a failed
                // request is recorded too.
                _qualaraLogger.Error(e, e.Message);
                if (e.InnerException != null)
                {
                    _qualaraLogger.Error(e.InnerException, e.InnerException.Message);
                }
            }
        }
    }
}
