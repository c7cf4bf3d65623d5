/*
 * A plain data holder that pairs a missing-permission action with its title and description text.
 */
using System;

namespace QUALARA.Mobile.App.Models
{
    public class QUALARAMissingPermissionAction
    {
        public QUALARA.Mobile.App.Models.Enums.MissingPermissionAction Action { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
