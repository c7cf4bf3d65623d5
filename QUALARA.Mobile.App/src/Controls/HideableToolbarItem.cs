using System.Linq;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Controls
{
    /// <summary>
    /// A toolbar item that can be hidden: IsVisible false takes it out of its page's toolbar,
    /// true puts it back. Parent must be the page.
    /// </summary>
    public class HideableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(HideableToolbarItem), true, propertyChanged: OnIsVisibleChanged);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        private Page _page;

        public HideableToolbarItem()
        {
            // The page may not be known yet when IsVisible is first set; apply it once it is,
            // after the page has added the item to its toolbar itself.
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Parent) && Parent is Page page)
                {
                    _page = page;
                    Device.BeginInvokeOnMainThread(UpdateToolbar);
                }
            };
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue) => ((HideableToolbarItem)bindable).UpdateToolbar();

        private void UpdateToolbar()
        {
            if (_page == null)
                return;

            var items = _page.ToolbarItems;
            if (IsVisible && !items.Contains(this))
                items.Add(this);
            else if (!IsVisible && items.Contains(this))
                items.Remove(this);
        }
    }
}
