/*
 * Two document viewer models fill the web view in different ways. The PDF one gets page images
 * from the platform's IPDFService and wraps the current page in generated HTML. The web one passes
 * the document path straight to Uri. In the PDF viewer, showPage is the only place that moves the
 * page index, sets Progress and WebViewSource, and refreshes the enabled state of both commands.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Shows a PDF document one page at a time: the platform's IPDFService renders the pages as
    /// PNG images (base64), the page shown is put into the web view.
    /// </summary>
    public class PDFDocumentViewerViewModel : DocumentViewerViewModel
    {
        #region private members...

        /// <summary>
        /// Holds the base64 page images in order. It starts empty, so PageCount is 0 and both
        /// commands stay disabled until a load replaces it.
        /// </summary>
        private IList<string> _pages = new List<string>();
        private int _pageIndex;
        private WebViewSource _webViewSource;

        #endregion

        #region public members...

        public RelayCommand NextCommand { get; private set; } = null;
        public RelayCommand PreviousCommand { get; private set; } = null;

        public WebViewSource WebViewSource
        {
            get { return _webViewSource; }
            set
            {
                if (value != _webViewSource)
                {
                    _webViewSource = value;
                    RaisePropertyChanged("WebViewSource");
                }
            }
        }

        public string NextPageLabel => ">";
        public string PreviousPageLabel => "<";

        /// <summary>The page shown (0-based) and the number of pages.</summary>
        public int PageIndex => _pageIndex;
        public int PageCount => _pages.Count;

        #endregion

        public PDFDocumentViewerViewModel()
        {
            // These checks match the bounds in showPage. For example, with 3 pages and index 2,
            // Next is disabled because 3 < 3 is false.
            NextCommand = new RelayCommand(() => showPage(_pageIndex + 1), () => _pageIndex + 1 < _pages.Count);
            PreviousCommand = new RelayCommand(() => showPage(_pageIndex - 1), () => _pageIndex > 0);
        }

        protected override async Task LoadFileAsync(Document doc)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = true;
                Title = doc.Title ?? Title;
            });
            try
            {
                // The result is only stored inside the main-thread callback below, so _pages and
                // the bound properties change together.
                var pages = await DependencyService.Get<IPDFService>().ViewAsync(doc.FilePath);
                Device.BeginInvokeOnMainThread(() =>
                {
                    // A null result counts as a document with no pages. showPage(0) then returns
                    // at once and leaves the previous WebViewSource in place.
                    _pages = pages ?? new List<string>();
                    showPage(0);
                });
            }
            catch (Exception ex)
            {
                LogException(ex);
                Device.BeginInvokeOnMainThread(async () => await DisplayGeneralErrorMessageAsync());
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() => IsBusy = false);
            }
        }

        private void showPage(int index)
        {
            // Ignores out-of-range indexes, which also covers an empty page list.
            if (index < 0 || index >= _pages.Count)
                return;

            _pageIndex = index;
            // Gives the fraction of the document reached: page 2 of 4 gives (1 + 1.0) / 4 = 0.5.
            // The 1.0 keeps the division in floating point.
            Progress = (index + 1.0) / _pages.Count;
            WebViewSource = new HtmlWebViewSource
            {
                Html = $"<html><body style=\"margin:0\"><img style=\"width:100%\" src=\"data:image/png;base64,{_pages[index]}\"/></body></html>"
            };
            // Bound controls only re-check CanExecute when told to, so this keeps them in step
            // with the new index.
            NextCommand.RaiseCanExecuteChanged();
            PreviousCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Shows a document the web view can open itself (a web page or a file address).
    /// </summary>
    public class WebDocumentViewerViewModel : DocumentViewerViewModel
    {
        #region private members...

        private string _uri;

        #endregion

        #region public members...

        public string Uri
        {
            get { return _uri; }
            set
            {
                if (value != _uri)
                {
                    _uri = value;
                    RaisePropertyChanged("Uri");
                }
            }
        }

        #endregion

        /// <summary>
        /// There is nothing to load here, because the web view opens FilePath itself once Uri is
        /// bound. The method therefore finishes at once.
        /// </summary>
        protected override Task LoadFileAsync(Document doc)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Title = doc.Title ?? Title;
                Uri = doc.FilePath;
            });
            return Task.CompletedTask;
        }
    }
}
