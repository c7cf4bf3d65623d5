/*
 * Pairs a LicenseType with a title and a description text.
 */
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Mobile.App.Models
{
    public class OfflineMode
    {
        public LicenseType QualaraLicenseType { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
