/*
 * Takes a rear-camera photo and sends it to number plate or VIN recognition services resolved
 * through ILocator. Both public entry points follow the same path: TakePhoto returns an image
 * stream or null, then a results method checks the stream and calls the business service. Every
 * failure is logged and turned into an empty result. Number plate lookups return a view model or
 * null; VIN lookups return a string that is empty when nothing was found.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Exceptions;
using QUALARA.Mobile.App.Services.FennozoOcrApi;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.OCRService.Api.Api.Exceptions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Linq;
using QUALARA.Mobile.Dependency.Interfaces;

namespace QUALARA.Mobile.App.Models
{
    public static class OCRRequest
    {
        private static readonly IQualaraLogger _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
        private static readonly ILocator _services = DependencyService.Resolve<ILocator>();

        /// <summary>
        /// True only when the plugin reports both a camera and support for taking photos.
        /// </summary>
        public static bool IsCameraAvailable => CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported;

        /// <summary>
        /// Null covers no photo, an unreadable stream, and a failed or cancelled request alike.
        /// </summary>
        public static async Task<NumberplateOCRMatchViewModel> GetNumberplateFromOcr(QUALARACountry country, CancellationToken cancellationToken = default)
        {
            var picturePath = await TakePhoto();

            if (picturePath == null)
            {
                return null;
            }
            return await GetNumberplateResults(picturePath, country, cancellationToken);
        }

        /// <summary>
        /// Unlike the number plate path, the VIN path passes no cancellation token to the service.
        /// </summary>
        public static async Task<string> GetVinFromOcr()
        {
            var picturePath = await TakePhoto();

            if (picturePath == null)
            {
                return string.Empty;
            }
            return await GetVinResults(picturePath);
        }

        private static async Task<Stream> TakePhoto()
        {
            // PhotoSize.MaxWidthHeight with 600 limits the larger side of the image to 600 pixels.
            var mediaFile = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 600,
                DefaultCamera = CameraDevice.Rear
            });

            // The plugin returns null when no picture was taken, which ends the lookup with an
            // empty result.
            if (mediaFile == null)
            {
                return null;
            }

            return GetImageFromMediaFile(mediaFile);
        }

        private static Stream GetImageFromMediaFile(MediaFile mediaFile)
        {
            if (mediaFile == null)
            {
                throw new NoMediaFilePresentException();
            }

            // If the stream cannot be opened, the error is logged and null is returned, which the
            // results methods treat like a missing photo.
            try
            {
                return mediaFile.GetStream();
            }
            catch (Exception e)
            {
                _qualaraLogger.Error(e, "Could not open a picture taken from the camera");
            }

            return null;
        }

        private static async Task<NumberplateOCRMatchViewModel> GetNumberplateResults(Stream image, QUALARACountry country, CancellationToken cancellationToken = default)
        {
            _qualaraLogger.Info("processOcrPicture called");

            NumberplateOCRMatchViewModel ocrMatch = null;

            // Returns before any service is resolved when there is no stream or it cannot be read.
            if (image == null || !image.CanRead)
            {
                return ocrMatch;
            }

            var numberplateOcrBusinessService = _services.GetInstance<INumberplateOcrBusinessService>();
            try
            {
                _qualaraLogger.Info("sending request to OCR service");
                ocrMatch = await numberplateOcrBusinessService.GetNumberplateResults(image, country, cancellationToken);
            }
            catch (TaskCanceledException tce)
            {
                // A cancellation surfacing as TaskCanceledException is logged, not rethrown, and
                // the result stays null.
                _qualaraLogger.Error("OCR service request is cancelled by user",tce);
            }
            catch (ServiceException e)
            {
                _qualaraLogger.Error(e, $"{e.Message}, HttpStatusCode: {e.HttpStatusCode}");
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
            }
            return ocrMatch;
        }

        private static async Task<string> GetVinResults(Stream image)
        {
            _qualaraLogger.Info("VinPictureToVinText called");

            string vinResult = string.Empty;

            if (image == null || !image.CanRead)
            {
                return vinResult;
            }

            var vinOcrBusinessService = _services.GetInstance<IVinOcrBusinessService>();
            try
            {
                var resultList = await vinOcrBusinessService.GetVinResults(image);
                // Picks the candidate with the highest Confidence: for example, candidates at 0.62
                // and 0.91 give the VIN of the 0.91 one. A null pick gives an empty string.
                vinResult = EnumerableEx.MaxBy(resultList, x => x.Confidence)?.Vin ?? string.Empty;
            }
            catch (ServiceException e)
            {
                _qualaraLogger.Error(e, $"{e.Message}, HttpStatusCode: {e.HttpStatusCode}");
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
            }
            return vinResult;
        }
    }
}
