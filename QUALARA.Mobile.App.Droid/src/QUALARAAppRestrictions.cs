/*
 * Holds the MDM authentication info as one settable property.
 */
using QUALARA.Mobile.App.Models;

namespace QUALARA.Mobile.App.Droid
{
    public class QUALARAAppRestrictions
    {
        public MDMAuthenticationInfo MDMAuthenticationInfo { get; set; }
    }
}
