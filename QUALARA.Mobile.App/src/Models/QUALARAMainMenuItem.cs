/*
 * A main-menu entry that holds an id, a description and a pair of theme images fixed at
 * construction. The description raises change notification through MvvmLight's Set.
 */
using QUALARA.Mobile.App.Models.Enums;
using System;
using Xamarin.Forms;
using GalaSoft.MvvmLight;

namespace QUALARA.Mobile.App.Models
{
    public class QUALARAMainMenuItem : ViewModelBase
    {
        private string _menuDescription;
        public MainMenuItemID MenuID { get; set; }
        public string MenuDescription
        {
            get { return _menuDescription; }
            set { Set(ref _menuDescription, value); }
        }

        public ImageSource LightThemeImage { get; }
        public ImageSource DarkThemeImage { get; }

        public QUALARAMainMenuItem(ImageSource lightThemeImage, ImageSource darkThemeImage)
        {
            // Both images are required: a null for either argument throws ArgumentNullException,
            // so every item always has a light and a dark image.
            LightThemeImage = lightThemeImage ?? throw new ArgumentNullException(nameof(lightThemeImage));
            DarkThemeImage = darkThemeImage ?? throw new ArgumentNullException(nameof(darkThemeImage));
        }
    }
}
