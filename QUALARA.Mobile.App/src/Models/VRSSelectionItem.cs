/*
 * A selection item holding registration, fuel type and weight strings. It can also hold a
 * fuel-type getter, which only the second constructor sets.
 */
using System;

namespace QUALARA.Mobile.App.Models
{
    public class VRSSelectionItem : NorlaToItem
    {
        public string RegNr { get; set; }

        public string FuelType { get; set; }

        public string WeightInKg { get; set; }

        public Func<string> GetFuelType { get; private set; }

        public VRSSelectionItem()
        {}
        public VRSSelectionItem(Func<string> getFuelType)
        {
            GetFuelType = getFuelType;
        }
    }
}
