/*
 * Holds the fixed table of licence plate countries with their plate colours and plate number
 * length limits. One instance made with the parameterless constructor builds all fourteen entries
 * through the six-argument constructor, which only stores its arguments in read-only properties.
 * The entries have empty lists of their own, so only the instance that built the table holds the
 * full list. ToString returns the resource name text.
 */
using System.Collections.Generic;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A country the licence plate search offers: its name, the plate's colours and the length a
    /// plate number may have. An instance built with the parameterless constructor also carries
    /// the list of those countries.
    /// </summary>
    public class LPCountry
    {
        /// <summary>
        /// Filled only by the parameterless constructor; for every entry made with the other
        /// constructor it stays an empty list.
        /// </summary>
        private readonly List<LPCountry> _licensePlateCountryList = new List<LPCountry>();

        public QUALARACountry Country { get; }
        public string LicensePlateCountryName { get; }
        public Color BackgroundColour { get; }
        public Color TextColour { get; }
        /// <summary>
        /// LpMinLength and LpMaxLength bound the plate number length, e.g. 6 and 8 for the CNTR_NLD
        /// entry.
        /// </summary>
        public int LpMinLength { get; }
        public int LpMaxLength { get; }
        public List<LPCountry> LicensePlateCountryList => _licensePlateCountryList;

        /// <summary>
        /// The order of the Add calls below is the order of the list, starting with CNTR_NLD and
        /// ending with CNTR_CAN.
        /// </summary>
        public LPCountry()
        {
            // Arguments run as country, name text, background colour, text colour, minimum length,
            // maximum length; here a #F7B500 background with black text and 6 to 8 characters.
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_NLD, ResourceMobile.COUNTRY_NLD, Color.FromHex("#F7B500"), Color.Black, 6, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_BEL, ResourceMobile.COUNTRY_BEL, Color.White, Color.Red, 2, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_GER, ResourceMobile.COUNTRY_GER, Color.White, Color.Black, 3, 11));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_UK, ResourceMobile.COUNTRY_UK, Color.FromHex("#F7B500"), Color.Black, 2, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_SWE, ResourceMobile.COUNTRY_SE, Color.White, Color.Black, 2, 7));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_DEN, ResourceMobile.COUNTRY_DEN, Color.White, Color.Black, 2, 7));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_NOR, ResourceMobile.COUNTRY_NOR, Color.White, Color.Black, 2, 7));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_FIN, ResourceMobile.COUNTRY_FIN, Color.White, Color.Black, 2, 7));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_CHE, ResourceMobile.COUNTRY_CHE, Color.White, Color.Black, 2, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_LIE, ResourceMobile.COUNTRY_LIE, Color.Black, Color.White, 2, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_AUT, ResourceMobile.COUNTRY_AUT, Color.White, Color.Black, 2, 9));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_FRO, ResourceMobile.COUNTRY_FRO, Color.White, Color.Blue, 2, 7));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_USA, ResourceMobile.COUNTRY_USA, Color.White, Color.Black, 1, 8));
            _licensePlateCountryList.Add(new LPCountry(QUALARACountry.CNTR_CAN, ResourceMobile.COUNTRY_CAN, Color.White, Color.Blue, 1, 8));
        }

        /// <summary>
        /// Builds one table entry; the values are stored as given, with no check of the length
        /// range.
        /// </summary>
        public LPCountry(QUALARACountry country, string name, Color backgroundColour, Color textColour, int lpMinLength, int lpMaxLength)
        {
            Country = country;
            LicensePlateCountryName = name;
            BackgroundColour = backgroundColour;
            TextColour = textColour;
            LpMinLength = lpMinLength;
            LpMaxLength = lpMaxLength;
        }

        /// <summary>
        /// The resource name text is what an entry shows when it is turned into a string.
        /// </summary>
        public override string ToString() => LicensePlateCountryName;
    }
}
