/*
 * Keeps observable state: the [ObservableProperty] fields become generated Title and Modified
 * properties that raise change notifications when set to a new value. Current is a plain
 * auto-property, so replacing it raises no notification by itself and bindings to it won't
 * refresh.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUALARA.Mobile.App.Abstractions;
using QUALARA.Mobile.App.Application.Dialog;
using QUALARA.Mobile.App.Application.Dialog.Messages;
using QUALARA.Mobile.App.Application.Dialog.SnackBars;
using QUALARA.Mobile.App.Application.ViewModels;
using QUALARA.Mobile.App.Application.Warning.Builder;
using QUALARA.Mobile.App.Application.Warning.Commands;
using Fennozo.Globals.Abstractions;
using Qualara.NorlaTo.Dal.Models.WMS;
using QUALARA.Mobile.App.Apis.Download.Models;
using QUALARA.Mobile.App.Services.Settings;
using QUALARA.Fennozo.Resources;

namespace QUALARA.Mobile.App.Application.Configuration;

public partial class ConfigurationViewModel : ObservableObject
{
    [ObservableProperty]
    private string _title;

    [ObservableProperty]
    private bool _modified;

    public Connection Current { get; set; }
}
