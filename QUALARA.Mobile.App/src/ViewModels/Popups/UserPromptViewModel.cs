/*
 * Backs a user prompt popup; the toolkit generates observable Title, Message and IsPassword
 * properties from these fields.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUALARA.Mobile.App.ViewModels.Popups;

public partial class UserPromptViewModel : ObservableObject
{
    [ObservableProperty]
    private string _title;

    [ObservableProperty]
    public string _message;

    [ObservableProperty]
    public bool _isPassword;
}
