/*
 * Takes a photo with the device camera, shrinks it and sends it to a numberplate or VIN OCR
 * business service. Both public methods follow the same path: TakePhoto captures the image,
 * GetImageFromMediaFile resizes it into a PNG stream, and a Get*Results method calls the service.
 * Dismissing the camera throws TaskCanceledException to the caller. Read failures and service
 * failures are logged and turn into a null plate match or an empty VIN string instead.
 */
using QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions;
using QUALARA.Mobile.App.Helper.Mapper;
using QUALARA.Mobile.App.OcrEntities;
using QUALARA.Mobile.App.Services.FennozoOcrApi;
using QUALARA.Fennozo.Globals.Enums;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;

namespace QUALARA.Mobile.App.Services;

public class OcrRequestService : IOcrRequestService
{
    private readonly ILogger _logger;
    private readonly INumberplateOcrBusinessService _numberplateOcrBusinessService;
    private readonly IVinOcrBusinessService _vinOcrBusinessService;
    /// <summary>
    /// Reports whether the device supports photo capture; the capture methods below do not check it
    /// themselves.
    /// </summary>
    public bool IsCameraAvailable => MediaPicker.Default.IsCaptureSupported;

    public OcrRequestService(
        ILogger<OcrRequestService> logger,
        INumberplateOcrBusinessService numberplateOcrBusinessService,
        IVinOcrBusinessService vinOcrBusinessService)
    {
        _logger = logger;
        _numberplateOcrBusinessService = numberplateOcrBusinessService;
        _vinOcrBusinessService = vinOcrBusinessService;

    }

    public async Task<NumberplateOCRMatchViewModel?> GetNumberplateFromOcr(QUALARACountry country, CancellationToken cancellationToken = default)
    {
        Stream? image = await TakePhoto();
        return await GetNumberplateResults(image, country, cancellationToken);
    }

    public async Task<string?> GetVinFromOcr()
    {
        Stream? image = await TakePhoto();
        return await GetVinResults(image);
    }

    private async Task<Stream?> TakePhoto()
    {
        FileResult? mediaFile = await MediaPicker.Default.CapturePhotoAsync();

        if (mediaFile is null)
        {
            // Cancelling the camera is signalled with an exception instead of a null result, so
            // callers must catch TaskCanceledException.
            throw new TaskCanceledException();
        }

        return await GetImageFromMediaFile(mediaFile);
    }

    private async Task<Stream?> GetImageFromMediaFile(FileResult mediaFile)
    {
        try
        {
            Stream stream = await mediaFile.OpenReadAsync();

            // The decode, resize and encode work runs on the thread pool so it stays off the
            // calling thread.
            return await Task.Run(() =>
            {
                // Downsize scales the longer side to at most 600 while keeping the aspect ratio,
                // for example 3000x2000 becomes 600x400, and the true argument disposes the
                // full-size image.
                return PlatformImage.FromStream(stream)
                                    .Downsize(600, true)
                                    .AsStream(ImageFormat.Png, 0.8f);
            });
        }
        catch (Exception ex)
        {
            // Any failure while opening or converting the photo ends here, and the null result
            // makes the Get*Results methods return without calling the service.
            _logger.LogError(ex, "Could not open a picture taken from the camera");
        }

        return null;
    }

    private async Task<NumberplateOCRMatchViewModel?> GetNumberplateResults(Stream? image, QUALARACountry country,
        CancellationToken cancellationToken = default)
    {
        _logger.LogInformation("processOcrPicture called");

        NumberplateOCRMatchViewModel? ocrMatch = null;

        // A missing or unreadable stream returns null without sending a request.
        if (
            image == null || //if no image provided
            image.CanRead == false) //is the in the correct format
        {
            return ocrMatch;
        }

        try
        {
            _logger.LogInformation("sending request to OCR service");
            // Every exception from the service is logged and swallowed, with ServiceException also
            // logging its HTTP status, so callers only see a null match.
            ocrMatch = await _numberplateOcrBusinessService.GetNumberplateResults(image, country, cancellationToken);
        }
        catch (TaskCanceledException ex)
        {
            _logger.LogError("OCR service request is cancelled by user", ex);
        }
        catch (ServiceException ex)
        {
            _logger.LogError(ex, $"{ex.Message}, HttpStatusCode: {ex.HttpStatusCode}");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, ex.Message);
        }

        return ocrMatch;
    }


    private async Task<string?> GetVinResults(Stream image)
    {
        _logger.LogInformation("VinPictureToVinText called");

        // The VIN path returns an empty string instead of null for a missing image, a failure or
        // no match.
        string vinResult = string.Empty;

        if (image == null || //if no image provided
            image.CanRead != true) //is the in the correct format
        {
            return vinResult;
        }

        try
        {
            var result1 = await _vinOcrBusinessService.GetVinResults(image);

            // Takes the candidate with the highest Confidence, for example 0.9 over 0.4. If MaxBy
            // yields null, for instance for an empty result, the fallback gives an empty string.
            vinResult = result1.MaxBy(x => x.Confidence)?.Vin ?? string.Empty;
        }
        catch (ServiceException ex)
        {
            _logger.LogError(ex, $"{ex.Message}, HttpStatusCode: {ex.HttpStatusCode}");
        }
        catch (OperationCanceledException) { }
        catch (Exception ex)
        {
            _logger.LogError(ex, ex.Message);
        }

        return vinResult;
    }
}
