/*
 * Wraps a file path, with an optional title and size, in a Document, publishes it through the
 * static QUALARAFunctions.DocToView, and returns the viewer page chosen by the document's
 * extension. The shared document is assigned before the page is resolved, and any extension other
 * than ".pdf" or ".txt" raises DocumentViewFileTypeNotSupportedException.
 */
using QUALARA.Mobile.App.Models.Exceptions;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.Maui.Controls;

namespace QUALARA.Mobile.App.Models
{
    public class DocumentViewerService : IDocumentViewerService
    {
        private readonly INavigationService _navigationService;

        public DocumentViewerService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public ContentPage GetDocumentPage(string title, string pathToFile, long fileSize = 0)
        {
            // A path that is empty or only whitespace is rejected with ArgumentNullException as
            // well, not only null.
            if (string.IsNullOrWhiteSpace(pathToFile))
            {
                throw new System.ArgumentNullException(nameof(pathToFile));
            }

            ContentPage detailPage;

            Document viewDocument;

            // Picks one of four Document constructors: the title is passed only when it is not
            // blank, and the size only when it is positive, so the default 0 or a negative value
            // uses an overload without size.
            if (string.IsNullOrWhiteSpace(title))
            {
                if (fileSize > 0)
                {
                    viewDocument = new Document(pathToFile, fileSize);
                }
                else
                {
                    viewDocument = new Document(pathToFile);
                }
            }
            else
            {
                if (fileSize > 0)
                {
                    viewDocument = new Document(title, pathToFile, fileSize);
                }
                else
                {
                    viewDocument = new Document(title, pathToFile);
                }
            }

            // Test document name to get page
            QUALARAFunctions.DocToView = viewDocument;
            switch (viewDocument.Extension)
            {
                case ".pdf":
                    detailPage = _navigationService.GetPage<PDFViewerPage>();
                    break;
                case ".txt":
                    detailPage = _navigationService.GetPage<DiagInfoPage>();
                    break;
                default:
                    throw new DocumentViewFileTypeNotSupportedException(ResourceMobile.EXCEPTION_MSG_FILETYPE_NOT_SUPPORTED);
            }

            return detailPage;
        }
    }
}
