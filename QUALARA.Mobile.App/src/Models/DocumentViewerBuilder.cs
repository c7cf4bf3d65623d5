using System;
using System.IO;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Views;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Builds the page that shows a document file: a PDF in PDFViewerPage, a text file (the
    /// diagnostics log) in DiagInfoPage. The page reads the document from QUALARAFunctions.DocToView.
    /// </summary>
    public class DocumentViewerBuilder
    {
        private string _title;
        private string _filePath;
        private long _fileSize;

        public DocumentViewerBuilder SetTitle(string title)
        {
            _title = title;
            return this;
        }

        public DocumentViewerBuilder SetFilePath(string filePath)
        {
            _filePath = filePath;
            return this;
        }

        public DocumentViewerBuilder SetFileSize(long fileSize)
        {
            _fileSize = fileSize;
            return this;
        }

        public ContentPage Build()
        {
            if (string.IsNullOrWhiteSpace(_filePath))
                throw new ArgumentNullException("filePath");

            QUALARAFunctions.DocToView = new Document(_title, _filePath, _fileSize);
            switch (Path.GetExtension(_filePath).ToLowerInvariant())
            {
                case ".pdf":
                    return new PDFViewerPage();
                case ".txt":
                    return new DiagInfoPage();
                default:
                    throw new NotSupportedException(ResourceMobile.EXCEPTION_MSG_FILETYPE_NOT_SUPPORTED);
            }
        }
    }
}
