/*
 * Colours an Entry's text red while it holds anything but digits, re-checking on every text
 * change; it does not block or change the input.
 */
using System.Linq;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Behaviors
{
    /// <summary>
    /// Shows the entry's text in red while it holds anything but digits.
    /// </summary>
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Empty or null text counts as valid. char.IsDigit accepts every Unicode decimal
            // digit, not only 0 to 9, so Arabic-Indic digits also pass.
            bool isValid = string.IsNullOrEmpty(args.NewTextValue) || args.NewTextValue.All(char.IsDigit);
            ((Entry)sender).TextColor = isValid ? Color.Default : Color.Red;
        }
    }
}
