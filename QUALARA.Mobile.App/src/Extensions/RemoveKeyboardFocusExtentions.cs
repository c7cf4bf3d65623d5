using Xamarin.Forms;

namespace QUALARA.Mobile.App.Extensions
{
    /// <summary>
    /// Entries get the keyboard focus when they have input focus. In UWP there is no standard way to remove the focus.
    /// This class shows how to toggle the IsEnabled property to remove an Entry's keyboard focus.
    /// </summary>
    public static class RemoveKeyboardFocusExtentions
    {
        public static void RemoveKeyboardFocus<TVisualElement>(this TVisualElement visualElement) where TVisualElement : VisualElement
        {
            // Briefly disabling and re-enabling the element drops its keyboard focus while keeping
            // its enabled state.
            bool oldEnabledState = visualElement.IsEnabled;
            visualElement.IsEnabled = false;
            visualElement.IsEnabled = oldEnabledState;
        }
    }
}
