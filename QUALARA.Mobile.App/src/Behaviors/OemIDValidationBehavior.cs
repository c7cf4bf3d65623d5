using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Behaviors
{
    /// <summary>
    /// Shows the entry's text in red unless it is an OEM id in one of the two forms the OEM id
    /// search accepts: nine digits, or "NN-NNN-NNNN".
    /// </summary>
    public class OemIDValidationBehavior : Behavior<Entry>
    {
        private static readonly Regex OemId = new Regex("^([0-9]{9}|[0-9]{2}-[0-9]{3}-[0-9]{4})$");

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
            bool isValid = string.IsNullOrEmpty(args.NewTextValue) || OemId.IsMatch(args.NewTextValue);
            ((Entry)sender).TextColor = isValid ? Color.Default : Color.Red;
        }
    }
}
