using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A country entry with its display name; the parameterless instance also holds the selectable
    /// list.
    /// </summary>
    public class SelectableCountry
    {
        private List<SelectableCountry> _qualaraCountryList;
        public QUALARACountry Country { get; set; }
        public string LicensePlateCountryName { get; set; }
        /// <summary>
        /// Lazily rebuilt when null, so assigning null resets the list to defaults on the next
        /// read.
        /// </summary>
        public List<SelectableCountry> QUALARACountryList
        {
            get
            {
                if (_qualaraCountryList == null)
                {
                    createCountryList();
                }
                return _qualaraCountryList;
            }
            set
            {
                _qualaraCountryList = value;
            }
        }
        /// <summary>
        /// Order here is the order shown to the user.
        /// </summary>
        private void createCountryList()
        {
            _qualaraCountryList = new List<SelectableCountry>();

            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Nederland, ResourceMobile.COUNTRY_NLD));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.UnitedKingdom, ResourceMobile.COUNTRY_UK));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Sweden, ResourceMobile.COUNTRY_SE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Danmark, ResourceMobile.COUNTRY_DEN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Germany, ResourceMobile.COUNTRY_GER));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Norway, ResourceMobile.COUNTRY_NOR));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.USA, ResourceMobile.COUNTRY_USA));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Can, ResourceMobile.COUNTRY_CAN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Belgium, ResourceMobile.COUNTRY_BEL));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Switzerland, ResourceMobile.COUNTRY_CHE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Lichtenstein, ResourceMobile.COUNTRY_LIE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Austria, ResourceMobile.COUNTRY_AUT));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Finland, ResourceMobile.COUNTRY_FIN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.Faroe_islands, ResourceMobile.COUNTRY_FRO));
        }

        public SelectableCountry()
        {
            createCountryList();
        }

        /// <summary>
        /// Entries built this way get their list lazily, only if QUALARACountryList is read.
        /// </summary>
        public SelectableCountry(QUALARACountry qualaraCountry, string fullName)
        {
            Country = qualaraCountry;
            LicensePlateCountryName = fullName;
        }

        public override string ToString()
        {
            return LicensePlateCountryName;
        }
    }
}
