using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Models.Configurations
{
    /// <summary>
    /// Selection presets of the configuration file; a null value leaves the setting as it is.
    /// </summary>
    public class Selection
    {
        public DBRegion? DatabaseRegion { get; set; }
        public QUALARALocale? Language { get; set; }
        public QUALARACountry? Country { get; set; }
        public bool? WorstCase { get; set; }
        public bool? QuickSelection { get; set; }
        public bool? SearchEnabled { get; set; }
        public bool? ManualSelectionSearchFieldEnabled { get; set; }
    }
}
