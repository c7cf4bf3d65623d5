/*
 * Shows a text prompt bound to the given view model; OK closes the popup with the entered text as
 * its result, while Cancel closes it with null.
 */
using CommunityToolkit.Maui.Views;
using QUALARA.Mobile.App.ViewModels.Popups;
using System.Threading;

namespace QUALARA.Mobile.App.Views.Popups;

public partial class UserPromptPopup : Popup
{
    public UserPromptPopup(UserPromptViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    private async void Button_OK_Clicked(object sender, EventArgs e)
    {
        // The token cancels after five seconds, so closing the popup cannot wait indefinitely.
        var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(5));
        await CloseAsync(UserInput.Text, cancellationTokenSource.Token);
    }

    private async void Button_Cancel_Clicked(object sender, EventArgs e)
    {
        var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(5));
        // Code awaiting this popup's result gets null when the user cancels.
        await CloseAsync(null, cancellationTokenSource.Token);
    }
}
