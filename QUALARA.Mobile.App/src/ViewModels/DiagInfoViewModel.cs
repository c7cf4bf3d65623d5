using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Models;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Diagnostics: shows a text document (the app's log, given as QUALARAFunctions.DocToView),
    /// copies it to the clipboard or shares it.
    /// </summary>
    public class DiagInfoViewModel : DocumentViewerViewModel
    {
        #region private members...

        private readonly IClipboardWrapper _clipboard;
        private readonly IShareWrapper _share;
        private string _logContent = string.Empty;

        #endregion

        #region public members...

        public RelayCommand RefreshCommand { get; private set; } = null;
        public RelayCommand CopyCommand { get; private set; } = null;
        public RelayCommand TransferCommand { get; private set; } = null;

        public string RefreshLabel => Fennozo.Resources.Mobile.ResourceMobile.REFRESH;
        public string CopyLabel => Translate("COPY");
        public string TransferLabel => Translate("TRANSFER");

        public string LogContent
        {
            get { return _logContent; }
            set
            {
                if (value != _logContent)
                {
                    _logContent = value;
                    RaisePropertyChanged("LogContent");
                }
                RaisePropertyChanged(nameof(LogHtml));
            }
        }

        /// <summary>The log for the web view: HTML-encoded in a pre block, so its lines and any tag-like text stay as written.</summary>
        public string LogHtml => "<pre>" + WebUtility.HtmlEncode(LogContent) + "</pre>";

        #endregion

        public DiagInfoViewModel(IClipboardWrapper clipboard, IShareWrapper share)
        {
            _clipboard = clipboard;
            _share = share;
            RefreshCommand = new RelayCommand(async () => await OnAppearing());
            CopyCommand = new RelayCommand(async () => await _clipboard.SetTextAsync(LogContent));
            TransferCommand = new RelayCommand(async () => await _share.ShareRequestAsync(Title, null, LogContent));
        }

        private static string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);

        /// <summary>
        /// Reads the document's text; the log is shared with the logger, so it is opened for
        /// reading while the logger may still write to it.
        /// </summary>
        protected override Task LoadFileAsync(Document doc)
        {
            string content;
            try
            {
                using (var stream = new FileStream(doc.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    content = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
                content = string.Empty;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                Title = doc.Title ?? Title;
                LogContent = content;
            });
            return Task.CompletedTask;
        }
    }
}
