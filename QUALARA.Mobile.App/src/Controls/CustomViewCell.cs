using System.Windows.Input;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Controls
{
    /// <summary>
    /// A list row with the colour a selected row takes (drawn by the platform renderers) and an
    /// optional command run when the row is tapped.
    /// </summary>
    public class CustomViewCell : ViewCell
    {
        public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(CustomViewCell), Color.Default);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CustomViewCell));

        public Color SelectedBackgroundColor { get => (Color)GetValue(SelectedBackgroundColorProperty); set => SetValue(SelectedBackgroundColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnTapped()
        {
            base.OnTapped();
            if (Command?.CanExecute(null) == true)
                Command.Execute(null);
        }
    }
}
