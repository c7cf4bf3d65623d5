using Xamarin.Forms;

namespace QUALARA.Mobile.App.Behaviors
{
    /// <summary>
    /// Attached to a table row (cell): the row keeps its height while the bound value is true and
    /// collapses to no height when it is false, so a hidden row leaves no gap in the table.
    /// </summary>
    public static class CollapsedTableRowBehavior
    {
        public static readonly BindableProperty CollapsedProperty =
            BindableProperty.CreateAttached("Collapsed", typeof(bool), typeof(CollapsedTableRowBehavior), true, propertyChanged: OnCollapsedChanged);

        public static bool GetCollapsed(BindableObject view) => (bool)view.GetValue(CollapsedProperty);

        public static void SetCollapsed(BindableObject view, bool value) => view.SetValue(CollapsedProperty, value);

        private static void OnCollapsedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Cell cell)
            {
                cell.Height = (bool)newValue ? -1 : 0;
                cell.ForceUpdateSize();
            }
        }
    }
}
