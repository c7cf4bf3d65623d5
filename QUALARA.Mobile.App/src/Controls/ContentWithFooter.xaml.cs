/*
 * A reusable content view with a footer that exposes two bindable status strings and holds a
 * FooterViewModel, either passed in or resolved from the service helper by the parameterless
 * constructor. Statuses reads both strings together as one tuple.
 */
using QUALARA.Mobile.App.Converters;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.ViewModels;

namespace QUALARA.Mobile.App.Controls;

public partial class ContentWithFooter : ContentView
{
    /// <summary>
    /// Both properties default to null and bind one-way, from the source into the control.
    /// </summary>
    public static readonly BindableProperty FooterStatusProperty =
          BindableProperty.Create(
              nameof(FooterStatus),
              typeof(string),
              typeof(ContentWithFooter),
              defaultValue: null,
              defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty FooterExtendedStatusProperty =
          BindableProperty.Create(
              nameof(FooterExtendedStatus),
              typeof(string),
              typeof(ContentWithFooter),
              defaultValue: null,
              defaultBindingMode: BindingMode.OneWay);

    public FooterViewModel FooterViewModel { get; set; }
    /// <summary>
    /// Computed on every read, so it reflects the current property values.
    /// </summary>
    public (string FooterStatus, string FooterExtendedStatus) Statuses => (FooterStatus, FooterExtendedStatus);
    public ContentWithFooter() : this(ServiceHelper.GetService<FooterViewModel>())
    {

    }

    public ContentWithFooter(FooterViewModel vm)
    {
        FooterViewModel = vm;
        // The view model is assigned first, so it is already set while the markup loads.
        InitializeComponent();
    }

    public string FooterStatus
    {
        get => (string)GetValue(FooterStatusProperty);
        set => SetValue(FooterStatusProperty, value);
    }

    public string FooterExtendedStatus
    {
        get => (string)GetValue(FooterExtendedStatusProperty);
        set => SetValue(FooterExtendedStatusProperty, value);
    }
}
