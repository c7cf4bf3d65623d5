/*
 * Builds the activation page and gives its three lists item templates made in code. Two lists show
 * a title with a gray description beneath it; the third shows each edition's product name on a
 * white card.
 */
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Views;

public partial class ActivationPage : ContentPage
{
    public ActivationPage()
    {
        InitializeComponent();
        // This must run after InitializeComponent, because the list fields stay null until the
        // XAML has loaded.
        AppModeList.ItemTemplate = CreateAppModeItemTemplate();
        DemoEditionList.ItemTemplate = CreateDemoItemTemplate();
        EditionList.ItemTemplate = CreateEditionItemTemplate();
    }

    #region Templates

    private static DataTemplate CreateAppModeItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var cell = new TextCell();
            // Bindings look up properties by name on each item at runtime, so an item without
            // Description or Title shows that line blank.
            cell.SetBinding(TextCell.DetailProperty, "Description");
            cell.DetailColor = Color.Gray;
            cell.SetBinding(TextCell.TextProperty, "Title");
            return cell;
        });
    }

    private static DataTemplate CreateDemoItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var cell = new TextCell();
            cell.SetBinding(TextCell.DetailProperty, "Description");
            cell.DetailColor = Color.Gray;
            cell.SetBinding(TextCell.TextProperty, "Title");
            return cell;
        });
    }

    private static DataTemplate CreateEditionItemTemplate()
    {
        return new DataTemplate(() =>
        {
            // The margin spaces the cards apart, and the padding keeps the text off the card
            // edges.
            var layout = new StackLayout
            {
                Margin = new Thickness(5, 5, 5, 5),
                Padding = new Thickness(5, 0, 5, 0),
                BackgroundColor = Color.White
            };

            var label = new Label
            {
                FontSize = UIConstants.PopupFontSize,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Binding names are case-sensitive, so edition items must expose exactly PRODUCTNAME.
            label.SetBinding(Label.TextProperty, "PRODUCTNAME");

            layout.Children.Add(label);
            // List items must be cells, so the custom layout is wrapped in a ViewCell.
            return new ViewCell { View = layout };
        });
    }

    #endregion
}
