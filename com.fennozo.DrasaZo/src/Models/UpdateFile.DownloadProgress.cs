/*
 * Holds one downloadable file's identity, sizes and download progress, and notifies bound
 * listeners when its state changes. Each report sent to LiveProgress reaches ReportProgress, which
 * sets FileProgress (raising PropertyChanged, and DownloadCompleted when it reaches exactly 1) and
 * then rebuilds the NameAndProgress label. Properties marked JsonIgnore are left out of JSON
 * serialization.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace com.fennozo.DrasaZo.Models
{
    public abstract partial class UpdateFile : IFile, INotifyPropertyChanged
    {
        public string Name { get; set; }

        private string _nameAndProgress;
        [JsonIgnore]
        public string NameAndProgress
        {
            get
            {
                // Until a progress report sets the label, it falls back to the plain Name.
                if (string.IsNullOrWhiteSpace(_nameAndProgress))
                {
                    return this.Name;
                }
                return this._nameAndProgress;
            }
            set
            {
                if (this._nameAndProgress != value)
                {
                    this._nameAndProgress = value;
                    // Only FileProgress raises DownloadCompleted, so a finished download
                    // raises it once.
                    this.RaisePropertyChanged("NameAndProgress");
                }
            }
        }

        public string Url { get; set; }

        private double _progress;
        [JsonIgnore]
        public double FileProgress
        {
            get
            {
                return this._progress;
            }
            set
            {
                if (this._progress != value)
                {
                    this._progress = value;
                    this.RaisePropertyChanged("FileProgress");
                    // Equality is exact, so only a report of exactly 1 completes the file, and the
                    // change check above stops a repeated 1 from raising the event again.
                    if ((this._progress == 1))
                    {
                        this.RaiseDownloadCompleted(EventArgs.Empty);
                    }
                }
            }
        }

        public ulong? Size { get; set; }

        /// <summary>Size of the whole file, as first reported by the server.</summary>
        public ulong? FullDownloadSize { get; set; }


        public ulong BytesReceived { get; set; }


        private FileDownloadStatus _downloadStatus;
        [JsonIgnore]
        public FileDownloadStatus DownloadStatus
        {
            get
            {
                return this._downloadStatus;
            }
            set
            {
                if (this._downloadStatus != value)
                {
                    this._downloadStatus = value;
                    this.RaisePropertyChanged("DownloadStatus");
                }
            }
        }
        public string Identifier { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(property)); }
        }

        public event EventHandler DownloadCompleted;

        private void RaiseDownloadCompleted(EventArgs e)
        {
            if (DownloadCompleted != null) { DownloadCompleted(this, e); }
        }

        public System.IProgress<double> LiveProgress { get; }

        public UpdateFile()
        {
            // Progress<double> captures the synchronization context current at construction, so
            // reports from another thread run ReportProgress on the context that created this
            // object.
            LiveProgress = new Progress<double>(ReportProgress);
        }

        public void ReportProgress(double value)
        {
            // This is set before the label, so DownloadCompleted handlers run before
            // NameAndProgress changes.
            FileProgress = value;
            // With Name "a.zip" and a value of 0.5, the label becomes "a.zip (0.50%)", because the
            // value is formatted as given with two decimals.
            NameAndProgress = Name + " (" + string.Format("{0:F2}", value) + "%)";
        }
    }
}
