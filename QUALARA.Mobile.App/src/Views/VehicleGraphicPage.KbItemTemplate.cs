/*
 * Builds the list-row cell for this page, a single label showing the bound item, and a nested
 * loader that returns that cell by calling back into the page.
 */
namespace QUALARA.Mobile.App.Views
{
    using FFImageLoading.Svg.Forms;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class VehicleGraphicPage : ContentPage
    {
        private ViewCell LoadDataTemplate()
        {
            Label ItemLabel = new Label
            {
                FontSize = UIConstants.PopupFontSize,
                XAlign = TextAlignment.Start,
                YAlign = TextAlignment.Center,
            };

            // The "." path binds to the whole item, so each row shows the item's own string form
            // rather than one of its properties.
            ItemLabel.SetBinding(Label.TextProperty, new Binding("."));
            // Black text under the light theme, white under the dark theme.
            ItemLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            
            var stack = new StackLayout
            {
                Children = { ItemLabel },
                Margin = new Thickness(5, 5, 5, 5),
                Padding = new Thickness(5, 0, 5, 0),
            };

            var view = new ViewCell
            {
                View = stack,
            };

            return view;
        }

        /// <summary>
        /// Builds the knowledge-base list rows through the page's LoadDataTemplate.
        /// </summary>
        private sealed class KbItemTemplateLoader
        {
            public object[] parentValues;
            public VehicleGraphicPage root;

            /// <summary>
            /// root must be set before this call, and each call builds a new cell.
            /// </summary>
            public object LoadDataTemplate() => root.LoadDataTemplate();
        }
    }
}
