using QUALARA.Mobile.App.OcrEntities;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Services;

/// <summary>
/// Represents a service that commits OCR requests
/// </summary>
public interface IOcrRequestService
{
    /// <summary>
    /// Determines whether a camera of the device is available
    /// </summary>
    /// <remarks>
    /// Devices on which the application is running do need not be equipped with a camera and the user can disable the camera
    /// even if it actually is available. This property is evaluated in order to before starting OCR so that the user is being notified
    /// before a required OCR matching view is about to be opened or not.
    /// </remarks>
    bool IsCameraAvailable { get; }

    /// <summary>
    /// Commits an OCR request and retrieves all license plate numbers found in the returned matching view
    /// </summary>
    Task<NumberplateOCRMatchViewModel> GetNumberplateFromOcr(QUALARACountry country, CancellationToken cancellationToken = default);

    /// <summary>
    /// Commits an OCR request and retrieves the vin found in the returned matching view
    /// </summary>
    Task<string?> GetVinFromOcr();
}
