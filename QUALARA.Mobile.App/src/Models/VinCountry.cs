using System.Collections.Generic;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A country the VIN search offers; an instance built with the parameterless constructor also
    /// carries the list of them (the countries of SelectableCountry).
    /// </summary>
    public class VinCountry
    {
        private readonly List<VinCountry> _vinCountryList = new List<VinCountry>();

        public QUALARACountry Country { get; }
        public string VinCountryName { get; }
        public List<VinCountry> VinCountryList => _vinCountryList;

        public VinCountry()
        {
            foreach (var country in new SelectableCountry().QUALARACountryList)
                _vinCountryList.Add(new VinCountry(country.Country, country.LicensePlateCountryName));
        }

        public VinCountry(QUALARACountry country, string name)
        {
            Country = country;
            VinCountryName = name;
        }

        public override string ToString() => VinCountryName;
    }
}
