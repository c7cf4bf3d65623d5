using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Behaviors
{
    /// <summary>
    /// Shows the entry's text in red while it holds characters a VIN cannot have (a VIN is at
    /// most 17 letters and digits, without I, O and Q).
    /// </summary>
    public class VinCodeValidationBehavior : Behavior<Entry>
    {
        private static readonly Regex Vin = new Regex("^[A-HJ-NPR-Z0-9]{0,17}$", RegexOptions.IgnoreCase);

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
            bool isValid = string.IsNullOrEmpty(args.NewTextValue) || Vin.IsMatch(args.NewTextValue);
            ((Entry)sender).TextColor = isValid ? Color.Default : Color.Red;
        }
    }
}
