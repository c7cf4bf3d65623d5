using Xamarin.Forms;

namespace QUALARA.Mobile.App.Controls
{
    /// <summary>
    /// The app's rounded text button; the platform renderers style it, the shared code is a Button.
    /// </summary>
    public class CustomButton : Button
    {
    }
}
