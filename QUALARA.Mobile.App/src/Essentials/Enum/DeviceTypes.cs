/*
 * Names the device capabilities that a permission check or request can target.
 */
using System;

namespace QUALARA.Mobile.App.Essentials.Enum
{
    public enum DeviceTypes
    {
        Phone,
        Camera,
        Storage,
        AndroidOverlay,
        PostNotifications,
    }
}
