/*
 * A grouped ListView that builds its group header and row templates in code instead of XAML. The
 * constructor turns on grouping, installs both templates and routes row taps to OnTappedCommand.
 * Each header's information mark routes its tap to GetRegDataCommand with the group's Id. Every
 * cell gets its content only through bindings, which the recycling strategy needs.
 */
using System.Windows.Input;
using QUALARA.Mobile.App.Models;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Controls
{
    /// <summary>
    /// The grouped result list of a licence plate or VIN search: one group per registration
    /// (GroupedVRSSelectionItems: header, status), its QUALARA vehicles (VRSSelectionItem) as rows.
    /// Tapping a row runs OnTappedCommand with the row; tapping a group's information mark runs
    /// GetRegDataCommand with the group's registration id.
    /// </summary>
    public class GroupedVehicleListView : ListView
    {
        public static readonly BindableProperty OnTappedCommandProperty = BindableProperty.Create(nameof(OnTappedCommand), typeof(ICommand), typeof(GroupedVehicleListView));
        public static readonly BindableProperty GetRegDataCommandProperty = BindableProperty.Create(nameof(GetRegDataCommand), typeof(ICommand), typeof(GroupedVehicleListView));

        public ICommand OnTappedCommand { get => (ICommand)GetValue(OnTappedCommandProperty); set => SetValue(OnTappedCommandProperty, value); }
        public ICommand GetRegDataCommand { get => (ICommand)GetValue(GetRegDataCommandProperty); set => SetValue(GetRegDataCommandProperty, value); }

        /// <summary>
        /// With RecycleElement a cell is reused for other items, so its content must come from
        /// bindings; values set in code per item would stay on the reused cell.
        /// </summary>
        public GroupedVehicleListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            // With grouping on, ItemsSource must be a collection of groups; each group is the
            // binding context of a header and each element of a group is the binding context of a
            // row.
            IsGroupingEnabled = true;
            HasUnevenRows = true;
            // With no selection a tapped row does not stay highlighted, while ItemTapped still
            // fires.
            SelectionMode = ListViewSelectionMode.None;
            GroupHeaderTemplate = new DataTemplate(CreateGroupHeader);
            ItemTemplate = new DataTemplate(CreateItem);
            ItemTapped += (s, e) =>
            {
                // Items that are not VRSSelectionItem are ignored, and the row is passed to both
                // CanExecute and Execute.
                if (e.Item is VRSSelectionItem item && OnTappedCommand?.CanExecute(item) == true)
                    OnTappedCommand.Execute(item);
            };
        }

        private ViewCell CreateGroupHeader()
        {
            var header = new Label { FontSize = UIConstants.VRSResultListGroupHeaderFontSize, Margin = new Thickness(10, 5) };
            // Binding by nameof keeps these paths checked by the compiler when model properties
            // are renamed.
            header.SetBinding(Label.TextProperty, nameof(GroupedVRSSelectionItems.LongHeader));
            var status = new Label { FontSize = UIConstants.ResultListItemDetailFontSize, TextColor = UIConstants.FennozoBlue, Margin = new Thickness(10, 0) };
            status.SetBinding(Label.TextProperty, nameof(GroupedVRSSelectionItems.GroupedStatus));
            var extendedStatus = new Label { FontSize = UIConstants.ResultListItemDetailFontSize, TextColor = Color.Gray, Margin = new Thickness(10, 0) };
            extendedStatus.SetBinding(Label.TextProperty, nameof(GroupedVRSSelectionItems.GroupedExtendedStatus));

            // EndAndExpand pushes the mark to the right end of the horizontal row holding the
            // header.
            var informationMark = new Label { Text = "i", FontSize = UIConstants.ResultListGroupHeaderFontSize, TextColor = UIConstants.FennozoBlue, Margin = new Thickness(10, 5), HorizontalOptions = LayoutOptions.EndAndExpand };
            informationMark.SetBinding(IsVisibleProperty, nameof(GroupedVRSSelectionItems.ShowInformationMark));
            var tap = new TapGestureRecognizer();
            // The Id is kept in CommandParameter by binding, so a recycled header always carries
            // the Id of the group it shows. The gesture's Command is left unset because
            // GetRegDataCommand belongs to the list, and the Tapped handler reaches it through the
            // closure.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(GroupedVRSSelectionItems.Id));
            tap.Tapped += (s, e) =>
            {
                var id = tap.CommandParameter;
                if (GetRegDataCommand?.CanExecute(id) == true)
                    GetRegDataCommand.Execute(id);
            };
            informationMark.GestureRecognizers.Add(tap);

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { header, informationMark } };
            // The header and mark share the first line, and the two status labels stack under it
            // with no spacing.
            return new ViewCell { View = new StackLayout { Spacing = 0, BackgroundColor = UIConstants.FennozoLightGray, Children = { row, status, extendedStatus } } };
        }

        private ViewCell CreateItem()
        {
            var description = new Label { FontSize = UIConstants.ResultListItemDescriptionFontSize, Margin = new Thickness(10, 0) };
            description.SetBinding(Label.TextProperty, nameof(VRSSelectionItem.ItemDescription));
            var details = new Label { FontSize = UIConstants.ResultListItemDetailFontSize, TextColor = Color.Gray, Margin = new Thickness(10, 0) };
            details.SetBinding(Label.TextProperty, nameof(VRSSelectionItem.ItemDetails));
            // The cell's own Command is not set here, so a row tap reaches the view model only
            // through ItemTapped.
            return new CustomViewCell { SelectedBackgroundColor = UIConstants.FennozoSelectedListViewItem, View = new StackLayout { Margin = new Thickness(0, 6), Children = { description, details } } };
        }
    }
}
