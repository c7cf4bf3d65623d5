/*
 * Filter values for a config request; the OS version setter pads versions that are one character
 * long.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class ConfigFilter
{
    public string LicenceCode { get; set; }
    public string OS { get; set; }
    private string _osVersionNumber = string.Empty;
    public string OSVersionNumber
    {
        get { return _osVersionNumber; }
        // An unchanged value is ignored; a one-character value gains ".0", so "9" becomes "9.0",
        // while "14.2" is kept as given.
        set { if (_osVersionNumber != value)
        {
            if (value.Length == 1)
            {
                _osVersionNumber = value + ".0";
            }
            else
            {
                _osVersionNumber = value;
            }
        } }
    }
    public string SoftwareVersion { get; set; }
    public string CurrentDb { get; set; }
    public string BuildType { get; set; }
}
