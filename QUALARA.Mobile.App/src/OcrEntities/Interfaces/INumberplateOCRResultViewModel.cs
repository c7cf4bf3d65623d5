namespace QUALARA.Mobile.App.OcrEntities.Interfaces;

/// <summary>
/// Represents an OCR result view model that contains possible matches for a numberplate recognized by OCR
/// </summary>
/// <typeparam name="T">The type of possible match elements</typeparam>
public interface INumberplateOCRResultViewModel<T>
{
    /// <summary>
    /// Determines whether this OCR result contains matches or not
    /// </summary>
    bool HasMatches { get; }

    /// <summary>
    /// Takes the best match from the result's items
    /// </summary>
    /// <returns>The item</returns>
    T TakeBestMatch();
}
