// Stand-in for ZXing.Net.Mobile.Forms (ZXingScannerPage, ZXingDefaultOverlay) and ZXing.Mobile
// (MobileBarcodeScanningOptions): the scanner "films" the newest picture of the stand-in camera
// (device folder camera/) when it starts scanning and decodes it with the served ZXing.Net.
using System.Collections.Generic;
using System.IO;
using Plugin.Media;
using StbImageSharp;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? AutoRotate { get; set; }
        public bool? TryHarder { get; set; }
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingDefaultOverlay : Grid
    {
        /// <summary>
        /// Only three empty rows in 1:2:1 proportion; the real overlay also shows top and bottom
        /// text and a scan line.
        /// </summary>
        public ZXingDefaultOverlay()
        {
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
        }
    }

    public class ZXingScannerPage : ContentPage
    {
        private readonly MobileBarcodeScanningOptions options;
        private bool isScanning;

        public ZXingScannerPage(MobileBarcodeScanningOptions options = null, View customOverlay = null)
        {
            this.options = options ?? new MobileBarcodeScanningOptions();
            Content = customOverlay ?? new ZXingDefaultOverlay();
        }

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning
        {
            get => isScanning;
            set
            {
                // Only a change from false to true decodes, once, with the result raised
                // synchronously. The real page keeps scanning camera frames while IsScanning is
                // true, so a picture added later is seen here only after IsScanning goes false and
                // true again.
                var start = value && !isScanning;
                isScanning = value;
                if (start)
                    Scan();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            IsScanning = false;
            base.OnDisappearing();
        }

        /// <summary>Decodes the camera's newest picture; no picture or no barcode in it gives no result.</summary>
        private void Scan()
        {
            var picture = FolderCamera.NewestPicture();
            if (picture == null)
                return;
            Result result;
            using (var stream = File.OpenRead(picture))
            {
                var image = ImageResult.FromStream(stream, ColorComponents.RedGreenBlueAlpha);
                var reader = new BarcodeReaderGeneric { AutoRotate = options.AutoRotate ?? false };
                reader.Options.TryHarder = options.TryHarder ?? true;
                if (options.PossibleFormats?.Count > 0)
                    reader.Options.PossibleFormats = options.PossibleFormats;
                result = reader.Decode(new RGBLuminanceSource(image.Data, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.RGBA32));
            }
            if (result != null && isScanning)
                OnScanResult?.Invoke(result);
        }
    }
}
