using QUALARA.Mobile.App.Models;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Views
{
    /// <summary>
    /// Class containing the content of MenuTile
    /// </summary>
    public partial class MenuTile : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuTile" /> class.
        /// </summary>
        public MenuTile()
        {
            if (this.BindingContext is QUALARAMainMenuItem qualaraItem)
            {
                this.MenuImage.SetOnAppTheme(Image.SourceProperty, qualaraItem.LightThemeImage, qualaraItem.DarkThemeImage);
            }
            InitializeComponent();
        }

        /// <summary>
        /// Called when the binding context of the element changes.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other context type keeps the XAML Source binding, which always shows the
            // light-theme image.
            if (this.BindingContext is QUALARAMainMenuItem qualaraItem)
            {
                // Replaces the XAML Source binding so the icon follows the app theme; it is set
                // again on every context change so it matches the current item.
                this.MenuImage.SetOnAppTheme(FFImageLoading.Forms.CachedImage.SourceProperty, qualaraItem.LightThemeImage, qualaraItem.DarkThemeImage);
            }
        }
    }
}
