namespace QUALARA.Mobile.App.OcrEntities;

/// <summary>
/// Mirrors the fields of NumberplateRequestData without sharing a base; unset ints stay 0.
/// </summary>
public class OCRNumberplateFileData
{
    public OCRNumberplateFileData()
    {
    }

    public string IDCode { get; set; }

    /// <summary>
    /// Info about language/location, is 1 in EUROPE 
    /// </summary>
    public int Locale { get; set; }

    /// <summary>
    /// Country/Region identifier. For now: 1 = Europe, 3 = USA
    /// </summary>
    public int Country { get; set; }

    /// <summary>
    /// Info about the state in USA, e.g. TX
    /// </summary>
    public string CountryState { get; set; }
}
