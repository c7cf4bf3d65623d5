/*
 * Builds the vehicle graphic page's whole visual tree in code: toolbar buttons, a web view that
 * shows bound SVG HTML, a busy overlay, and two popup overlays for favourites and knowledge-base
 * items. All bindings resolve against the view model taken from the locator, so visibility, texts
 * and commands are driven by its properties. The root is an AbsoluteLayout in which the graphic
 * and both popups each span the full page, and children added later draw on top. Small helpers
 * build the repeated toolbar items, cancel icons and favourite options, and resolve translations,
 * platform image names and app colours.
 */
namespace QUALARA.Mobile.App.Views
{
    using System;
    using System.Linq;
    using QUALARA.Mobile.App.Behaviors;
    using QUALARA.Mobile.App.Controls;
    using QUALARA.Mobile.App.Converters;
    using QUALARA.Mobile.App.Extensions;
    using QUALARA.Mobile.App.ViewModels;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Internals;

    public partial class VehicleGraphicPage : ContentPage
    {
        /// <summary>
        /// Kept as a field because, unlike the other toolbar items, its visibility is bound to
        /// ShowKbOptions.
        /// </summary>
        private HideableToolbarItem KbOptionsButton;
        private WebView QualaraWebView;
        private ContentView favouritesMenu;
        private ContentView knowledgebaseMenu;

        /// <summary>
        /// Resources must be filled first, because the knowledge-base list's tap behavior reads the
        /// ItemTappedConverter from it later in this method.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("ItemTappedConverter", new ItemTappedEventArgsConverter());

            string shortTitle = Translate("RESCUESHEET_PAGE_TITLE_SHORT");
            string defaultTitle = Translate("GRAPHIC_PAGE_TITLE");
            Title = Device.Idiom == TargetIdiom.Phone ? shortTitle : defaultTitle;
            Padding = new Thickness(0);
            BindingContext = ViewModels.Locator.ViewModelLocator.VehicleGraphic;

            var appearingBehavior = new EventToCommandBehavior();
            appearingBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "AppearingCommand");
            appearingBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Appearing");
            Behaviors.Add(appearingBehavior);

            var disappearingBehavior = new EventToCommandBehavior();
            disappearingBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "DisappearingCommand");
            disappearingBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Disappearing");
            Behaviors.Add(disappearingBehavior);

            ToolbarItems.Add(CreateToolbarItem(null, "ShareCommand", "transferfile", "ShareLabel"));
            ToolbarItems.Add(CreateToolbarItem("FavoriteToolbarButton", "FavoriteCommand", "favorite", "AddToFavouritesLabel"));
            ToolbarItems.Add(CreateToolbarItem(null, "RefreshCommand", "refresh", "RefreshLabel"));

            KbOptionsButton = new HideableToolbarItem();
            KbOptionsButton.AutomationId = "KbToolbarButton";
            KbOptionsButton.SetBinding(MenuItem.CommandProperty, "KbOptionsCommand");
            KbOptionsButton.SetValue(MenuItem.IconProperty, (FileImageSource)PlatformImage("kb"));
            KbOptionsButton.SetBinding(HideableToolbarItem.IsVisibleProperty, "ShowKbOptions");
            KbOptionsButton.Order = ToolbarItemOrder.Primary;
            KbOptionsButton.Parent = this;
            KbOptionsButton.Priority = 0;
            KbOptionsButton.SetBinding(MenuItem.TextProperty, "KBLabel");
            ToolbarItems.Add(KbOptionsButton);

            ToolbarItems.Add(CreateToolbarItem(null, "HomeCommand", "home", "HomeLabel"));

            var rootLayout = new AbsoluteLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var graphicContainer = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(graphicContainer, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(graphicContainer, AbsoluteLayoutFlags.All);

            var graphicGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            graphicGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            graphicGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            QualaraWebView = new WebView
            {
                Margin = new Thickness(0),
                AutomationId = "WebviewRescueSheet",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            QualaraWebView.SetBinding(VisualElement.IsVisibleProperty, "ShowGraphic");
            QualaraWebView.SetBinding(VisualElement.OpacityProperty, "GraphicOpacity");
            var svgSource = new HtmlWebViewSource();
            svgSource.SetBinding(HtmlWebViewSource.BaseUrlProperty, "SvgBaseUrl");
            svgSource.SetBinding(HtmlWebViewSource.HtmlProperty, "SvgSource");
            QualaraWebView.Source = svgSource;
            graphicGrid.Children.Add(QualaraWebView);

            var busyLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(busyLayout, 0);
            busyLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            var busyIndicator = new ActivityIndicator
            {
                AutomationId = "IsBusySpinner",
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 100
            };
            busyIndicator.SetBinding(VisualElement.IsEnabledProperty, "IsBusy");
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            busyLayout.Children.Add(busyIndicator);

            var statusLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            statusLabel.SetBinding(Label.TextProperty, "Status");
            busyLayout.Children.Add(statusLabel);

            graphicGrid.Children.Add(busyLayout);
            graphicContainer.Children.Add(graphicGrid);
            rootLayout.Children.Add(graphicContainer);

            favouritesMenu = new ContentView
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#C0808080")
            };
            AbsoluteLayout.SetLayoutBounds(favouritesMenu, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(favouritesMenu, AbsoluteLayoutFlags.All);
            favouritesMenu.SetBinding(VisualElement.IsVisibleProperty, "ShowFavouritesMenu");

            var favouritesCenter = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var favouritesPopup = new StackLayout { Orientation = StackOrientation.Vertical };
            favouritesPopup.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("FennozoLightGray"), ResourceColor("FennozoDarkGray"));

            var favouritesHeader = new StackLayout
            {
                Padding = new Thickness(5, 0, 5, 0),
                BackgroundColor = UIConstants.FennozoBlue,
                Orientation = StackOrientation.Horizontal
            };
            var favouritesTitle = new Label
            {
                FontSize = UIConstants.PopupFontSize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = Translate("WHAT_TO_DO"),
                TextColor = Color.White
            };
            favouritesHeader.Children.Add(favouritesTitle);
            favouritesHeader.Children.Add(CreateCancelImage());
            favouritesPopup.Children.Add(favouritesHeader);

            var favouritesOptions = new StackLayout
            {
                Margin = new Thickness(10),
                Spacing = 10
            };
            favouritesOptions.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("FennozoLightGray"), ResourceColor("FennozoDarkGray"));
            favouritesOptions.Children.Add(CreateFavouriteOption("AddVehicleToListLabel", "CRSVEHICLE_FAVOURITES_ADD_TO_LIST"));
            favouritesOptions.Children.Add(CreateFavouriteOption("ShowListLabel", "CRSVEHICLE_FAVOURITES_SHOW_LIST"));
            favouritesPopup.Children.Add(favouritesOptions);

            favouritesCenter.Children.Add(favouritesPopup);
            favouritesMenu.Content = favouritesCenter;
            rootLayout.Children.Add(favouritesMenu);

            knowledgebaseMenu = new ContentView
            {
                Padding = new Thickness(10, 0),
                AutomationId = "KbMenuContentView",
                BackgroundColor = Color.FromHex("#C0808080")
            };
            AbsoluteLayout.SetLayoutBounds(knowledgebaseMenu, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(knowledgebaseMenu, AbsoluteLayoutFlags.All);
            knowledgebaseMenu.SetBinding(VisualElement.IsVisibleProperty, "ShowKbItemsMenu");

            var kbCenter = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var kbPopup = new StackLayout
            {
                HeightRequest = 500,
                Orientation = StackOrientation.Vertical,
                WidthRequest = 500
            };
            kbPopup.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("FennozoLightGray"), ResourceColor("FennozoDarkGray"));

            var kbHeader = new StackLayout
            {
                Padding = new Thickness(5, 0, 5, 0),
                BackgroundColor = UIConstants.FennozoBlue,
                Orientation = StackOrientation.Horizontal
            };
            var kbTitle = new Label
            {
                FontSize = UIConstants.PopupFontSize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };
            kbTitle.SetBinding(Label.TextProperty, "KbTitle");
            kbHeader.Children.Add(kbTitle);
            kbHeader.Children.Add(CreateCancelImage());
            kbPopup.Children.Add(kbHeader);

            var kbList = new ListView
            {
                Margin = new Thickness(10),
                AutomationId = "KbDocumentsList",
                HasUnevenRows = true
            };
            kbList.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("FennozoLightGray"), ResourceColor("FennozoDarkGray"));
            kbList.SetBinding(ListView.ItemsSourceProperty, "KbOptions");

            var kbItemTappedBehavior = new EventToCommandBehavior();
            kbItemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "KbItemTappedCommand");
            kbItemTappedBehavior.Converter = (IValueConverter)Resources["ItemTappedConverter"];
            kbItemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            kbList.Behaviors.Add(kbItemTappedBehavior);

            var kbItemTemplate = new DataTemplate();
            var kbItemTemplateLoader = new KbItemTemplateLoader();
            kbItemTemplateLoader.parentValues = new object[] { kbItemTemplate, kbList, kbPopup, kbCenter, knowledgebaseMenu, rootLayout, this };
            kbItemTemplateLoader.root = this;
            ((IDataTemplate)kbItemTemplate).LoadTemplate = new Func<object>(kbItemTemplateLoader.LoadDataTemplate);
            kbList.ItemTemplate = kbItemTemplate;

            kbPopup.Children.Add(kbList);
            kbCenter.Children.Add(kbPopup);
            knowledgebaseMenu.Content = kbCenter;
            rootLayout.Children.Add(knowledgebaseMenu);

            Content = rootLayout;
        }

        /// <summary>
        /// Visibility is fixed to true rather than bound, and a null automationId leaves the item's
        /// default untouched.
        /// </summary>
        private HideableToolbarItem CreateToolbarItem(string automationId, string commandPath, string sourceImage, string textPath)
        {
            var item = new HideableToolbarItem();
            if (automationId != null)
            {
                item.AutomationId = automationId;
            }
            item.SetBinding(MenuItem.CommandProperty, commandPath);
            item.SetValue(MenuItem.IconProperty, (FileImageSource)PlatformImage(sourceImage));
            item.SetValue(HideableToolbarItem.IsVisibleProperty, true);
            item.Order = ToolbarItemOrder.Primary;
            item.Parent = this;
            item.Priority = 0;
            item.SetBinding(MenuItem.TextProperty, textPath);
            return item;
        }

        /// <summary>
        /// Both popup headers get one of these, and each binds the same CancelPopupCommand.
        /// </summary>
        private Image CreateCancelImage()
        {
            var cancelImage = new Image
            {
                Margin = new Thickness(10, 4, 5, 4),
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.End,
                Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "QUALARA.Mobile.App.Images.cancel.png" }).ProvideValue(null),
                VerticalOptions = LayoutOptions.Center
            };
            var cancelTap = new TapGestureRecognizer();
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "CancelPopupCommand");
            cancelImage.GestureRecognizers.Add(cancelTap);
            return cancelImage;
        }

        /// <summary>
        /// textKey is used twice: once translated for display, and once untranslated as the command
        /// parameter that FavouriteItemTappedCommand receives.
        /// </summary>
        private Label CreateFavouriteOption(string automationId, string textKey)
        {
            var option = new Label
            {
                Padding = new Thickness(5),
                AutomationId = automationId,
                FontSize = UIConstants.PopupFontSize,
                Text = Translate(textKey)
            };
            option.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            var optionTap = new TapGestureRecognizer();
            optionTap.SetBinding(TapGestureRecognizer.CommandProperty, "FavouriteItemTappedCommand");
            optionTap.CommandParameter = textKey;
            option.GestureRecognizers.Add(optionTap);
            return option;
        }

        /// <summary>
        /// The extension is invoked directly with no service provider.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static string PlatformImage(string sourceImage)
        {
            return ((IMarkupExtension<string>)new PlatformImageExtension { SourceImage = sourceImage }).ProvideValue(null);
        }

        /// <summary>
        /// The key must exist in the application's resources, and its value must be a Color.
        /// </summary>
        private static Color ResourceColor(string key)
        {
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// Android loads the image from a file, while every other platform loads an embedded
        /// resource from the assembly that contains KBItemsPage.
        /// </summary>
        private ImageSource getImageSource(string sSourceImage, string sResourceImage)
        {
            switch(Device.RuntimePlatform)
            {
                case Device.Android:
                    return ImageSource.FromFile(sSourceImage);
                
                case Device.UWP:
                case Device.iOS:
                default:
                    return ImageSource.FromResource(sResourceImage, typeof(KBItemsPage).Assembly);
            }
        }
    }
}
