/*
 * Base view model for document pages. On each appearance it sets the edition and database labels
 * and hands QUALARAFunctions.DocToView to the subclass's LoadFileAsync on a thread-pool thread. It
 * also listens for the "UpdateDBPageStack" message and rebuilds the database label on the main
 * thread. IsBusy, Progress and FileLocation are bindable state for subclasses to set, and logging
 * and a generic error alert are provided as overridable helpers.
 */
using System.Threading.Tasks;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using System;
namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Base view model for document viewers. Subclasses provide LoadFileAsync. The base loads
    /// QUALARAFunctions.DocToView each time the page appears, unless IsBusy is set.
    /// </summary>
    public abstract class DocumentViewerViewModel : ViewModelBase
    {
        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }

        /// <summary>
        /// Static, so all viewer instances share one logger, and each constructor reassigns it.
        /// </summary>
        private static IQualaraLogger _logger;
        protected abstract Task LoadFileAsync(Document doc);

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if(value != _title)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        private string _qualaraEdition;
        public string QualaraEdition
        {
            get => _qualaraEdition;
            set
            {
                if(value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    RaisePropertyChanged(() => QualaraEdition);
                }
            }
        }

        private string _databaseDescription;
        public string DatabaseDescription
        {
            get => _databaseDescription;
            set
            {
                if(value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged(() => DatabaseDescription);
                }
            }
        }

        private string _fileLocation;
        public string FileLocation
        {
            get => _fileLocation;
            set
            {
                if(value != _fileLocation)
                {
                    _fileLocation = value;
                    RaisePropertyChanged(() => FileLocation);
                }
            }
        }
        private bool _isBusy;
        public virtual bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged(() => IsBusy);
                }
            }
        }

        private double _progress;
        public double Progress
        {
            get => _progress;
            set
            {
                if (value != _progress)
                {
                    _progress = value;
                    RaisePropertyChanged(() => Progress);
                }
            }
        }
        public DocumentViewerViewModel()
        {
            _logger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await OnAppearing());
            DisappearingCommand = new RelayCommand(() => OnDisappearing());
            // This instance is the subscriber. The message payload is ignored, and the label is
            // rebuilt from the current region and DBVersion on the main thread because it updates
            // a bound property.
            MessagingCenter.Subscribe<object>(this, "UpdateDBPageStack",
                (s) =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DatabaseDescription = ResourceMobile.CRSDATABASE_LABEL + " " + DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) + " (" + QUALARAFunctions.DBVersion + ")";
                    });
                });
        }

        /// <summary>
        /// The labels are refreshed on every appearance, but the document load is skipped while
        /// IsBusy is true so a load already running is not started twice.
        /// </summary>
        protected virtual async Task OnAppearing()
        {
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(false);
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(false);

            if (!IsBusy)
            {
                await ViewFileAsync(QUALARAFunctions.DocToView);
            }
        }

        protected virtual void OnDisappearing()
        {
            _logger.Info("Executing OnDisappearing ");
        }

        /// <summary>
        /// LoadFileAsync is started inside Task.Run, so it begins on a thread-pool thread and not
        /// the UI thread. The returned task completes when the load finishes. A null document is
        /// only logged.
        /// </summary>
        private async Task ViewFileAsync(Document doc)
        {
            await Task.Run(async () =>
            {
                if (doc != null)
                {
                    _logger.Info("Document info: " + doc.ToString());
                    await LoadFileAsync(doc);
                }
                else
                {
                    _logger.Info("No document info available");
                }
            });
        }

        /// <summary>
        /// ex must not be null, since its Message is read. One level of inner exception is logged
        /// as well.
        /// </summary>
        protected virtual void LogException(Exception ex)
        {
            _logger.Error(ex, ex.Message);

            if (ex.InnerException != null)
            {
                _logger.Error(ex.InnerException, ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Shows a single-button alert and completes when the user dismisses it.
        /// </summary>
        protected virtual async Task DisplayGeneralErrorMessageAsync()
        {
            await Application.Current.MainPage.DisplayAlert(
                ResourceMobile.TITLE_DOCUMENT_VIEWER_UNABLE,
                ResourceMobile.DOCUMENT_VIEWER_UNABLE_DUE_ERROR,
                ResourceMobile.OK);
        }
    }
}
