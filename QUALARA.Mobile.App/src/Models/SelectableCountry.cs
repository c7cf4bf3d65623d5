/*
 * Models a licence plate country with its localized name and lists the fourteen countries a user
 * can pick from. The parameterless constructor fills that list at once, and each entry in it is
 * itself a SelectableCountry built with the two-argument constructor.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models
{
    public class SelectableCountry
    {
        /// <summary>
        /// Stays null until the list is built or assigned; a null value is what triggers a rebuild
        /// in the getter.
        /// </summary>
        private List<SelectableCountry> _qualaraCountryList;
        public QUALARACountry Country { get; set; }
        public string LicensePlateCountryName { get; set; }
        public List<SelectableCountry> QUALARACountryList
        {
            get
            {
                // Reading the list on a list entry builds a fresh fourteen-entry list for that
                // entry; assigning null makes the next read rebuild it.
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
        /// Always replaces the field with a new list, dropping any list assigned before; the list
        /// runs from NLD first to FRO last, and names are read from ResourceMobile at build time.
        /// </summary>
        private void createCountryList()
        {
            _qualaraCountryList = new List<SelectableCountry>();

            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_NLD, ResourceMobile.COUNTRY_NLD));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_UK, ResourceMobile.COUNTRY_UK));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_SWE, ResourceMobile.COUNTRY_SE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_DEN, ResourceMobile.COUNTRY_DEN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_GER, ResourceMobile.COUNTRY_GER));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_NOR, ResourceMobile.COUNTRY_NOR));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_USA, ResourceMobile.COUNTRY_USA));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_CAN, ResourceMobile.COUNTRY_CAN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_BEL, ResourceMobile.COUNTRY_BEL));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_CHE, ResourceMobile.COUNTRY_CHE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_LIE, ResourceMobile.COUNTRY_LIE));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_AUT, ResourceMobile.COUNTRY_AUT));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_FIN, ResourceMobile.COUNTRY_FIN));
            _qualaraCountryList.Add(new SelectableCountry(QUALARACountry.CNTR_FRO, ResourceMobile.COUNTRY_FRO));
        }

        /// <summary>
        /// Builds eagerly, so the getter's null check only fires for this instance if the list is
        /// later set to null.
        /// </summary>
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

        /// <summary>
        /// Returns the localized country name, so converting an entry to text yields that name.
        /// </summary>
        public override string ToString()
        {
            return LicensePlateCountryName;
        }
    }
}
