/*
 * A data-free EventArgs type with one shared static Instance, so no new object is needed each time
 * it is used.
 */
using System;

namespace QUALARA.Mobile.App.Models
{
    internal sealed class SyncWithAzureChangeSettingsSaveEvent : EventArgs
    {
        public static readonly SyncWithAzureChangeSettingsSaveEvent Instance = new SyncWithAzureChangeSettingsSaveEvent();
    }
}
