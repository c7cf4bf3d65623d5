/*
 * Defines a selection item subtype for DC lists, and an observable group of those items whose
 * header carries a time, a registration string and a country flag image.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    public class DCSelectionItem : VRSSelectionItem
    {
        public DCSelectionItem() : base()
        {
        }

        public DCSelectionItem(Func<string> getFuelType)
            : base(getFuelType)
        {
        }
    }

    public class GroupedDCSelectionItems : ObservableCollection<DCSelectionItem>
    {
        public string TheTime { get; set; }
        public string TheRegistration { get; set; }
        public ImageSource TheRegistrationCountryFlag { get; set; }
    }
}
