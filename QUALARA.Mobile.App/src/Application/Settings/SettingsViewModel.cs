/*
 * Declares two observable models whose [ObservableProperty] fields become generated notifying
 * properties: SettingsViewModel carries a title and modified and initialized flags, while Widht
 * carries an address, port, user name, password and display options.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUALARA.Mobile.App.Application.Settings;

public partial class SettingsViewModel : ObservableObject
{
    [ObservableProperty]
    private string? _title;

    [ObservableProperty]
    private bool _modified;

    [ObservableProperty]
    private bool _initialized;
}
public partial class Widht : ObservableObject
{
    [ObservableProperty]
    private string? _baseAddress;

    /// <summary>
    /// Port is a uint, so it must be narrowed before being passed to a ushort parameter such as
    /// DownloadClientFactory.Build.
    /// </summary>
    [ObservableProperty]
    private uint _port;

    [ObservableProperty]
    private string? _username;

    [ObservableProperty]
    private string? _password;

    [ObservableProperty]
    private bool _showDefaultSettingsButton;

    /// <summary>
    /// Message and IsPassword start with set values; the other fields start at null, zero or false.
    /// </summary>
    [ObservableProperty]
    private string? _message="我是谁";

    [ObservableProperty]
    private bool _isPassword=true;
}
