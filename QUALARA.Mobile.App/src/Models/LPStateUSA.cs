/*
 * Holds a two-letter abbreviation and a full name for a US state, the District of Columbia or
 * Puerto Rico, and the parameterless constructor builds a list of 52 such entries. Each entry is
 * made with the two-argument constructor, so its own StateList stays empty and building the list
 * does not recurse. The instance that owns the list has a null abbreviation and name.
 */
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.Resources.Mobile;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models
{
    public class LPStateUSA
    {
        /// <summary>
        /// Get-only, so the value is fixed at construction by the two-argument constructor.
        /// </summary>
        public string StateAbbreviation { get; }

        public string StateFullName { get; }

        /// <summary>
        /// Every instance gets an empty list, but only the parameterless constructor fills it.
        /// </summary>
        public List<LPStateUSA> StateList { get; } = new List<LPStateUSA>();

        /// <summary>
        /// Each call builds a fresh list. Entries keep the order written here, which is by
        /// abbreviation except that ME comes before MD.
        /// </summary>
        public LPStateUSA()
        {
            StateList.Add(new LPStateUSA("AK", "Alaska"));
            StateList.Add(new LPStateUSA("AL", "Alabama"));
            StateList.Add(new LPStateUSA("AR", "Arkansas"));
            StateList.Add(new LPStateUSA("AZ", "Arizona"));
            StateList.Add(new LPStateUSA("CA", "California"));
            StateList.Add(new LPStateUSA("CO", "Colorado"));
            StateList.Add(new LPStateUSA("CT", "Connecticut"));
            StateList.Add(new LPStateUSA("DC", "District of Columbia"));
            StateList.Add(new LPStateUSA("DE", "Delaware"));
            StateList.Add(new LPStateUSA("FL", "Florida"));
            StateList.Add(new LPStateUSA("GA", "Georgia"));
            StateList.Add(new LPStateUSA("HI", "Hawaii"));
            StateList.Add(new LPStateUSA("IA", "Iowa"));
            StateList.Add(new LPStateUSA("ID", "Idaho"));
            StateList.Add(new LPStateUSA("IL", "Illinois"));
            StateList.Add(new LPStateUSA("IN", "Indiana"));
            StateList.Add(new LPStateUSA("KS", "Kansas"));
            StateList.Add(new LPStateUSA("KY", "Kentucky"));
            StateList.Add(new LPStateUSA("LA", "Louisiana"));
            StateList.Add(new LPStateUSA("MA", "Massachusetts"));
            StateList.Add(new LPStateUSA("ME", "Maine"));
            StateList.Add(new LPStateUSA("MD", "Maryland"));
            StateList.Add(new LPStateUSA("MI", "Michigan"));
            StateList.Add(new LPStateUSA("MN", "Minnesota"));
            StateList.Add(new LPStateUSA("MO", "Missouri"));
            StateList.Add(new LPStateUSA("MS", "Mississippi"));
            StateList.Add(new LPStateUSA("MT", "Montana"));
            StateList.Add(new LPStateUSA("NC", "North Carolina"));
            StateList.Add(new LPStateUSA("ND", "North Dakota"));
            StateList.Add(new LPStateUSA("NE", "Nebraska"));
            StateList.Add(new LPStateUSA("NH", "New Hampshire"));
            StateList.Add(new LPStateUSA("NJ", "New Jersey"));
            StateList.Add(new LPStateUSA("NM", "New Mexico"));
            StateList.Add(new LPStateUSA("NV", "Nevada"));
            StateList.Add(new LPStateUSA("NY", "New York"));
            StateList.Add(new LPStateUSA("OH", "Ohio"));
            StateList.Add(new LPStateUSA("OK", "Oklahoma"));
            StateList.Add(new LPStateUSA("OR", "Oregon"));
            StateList.Add(new LPStateUSA("PA", "Pennsylvania"));
            StateList.Add(new LPStateUSA("PR", "Puerto Rico"));
            StateList.Add(new LPStateUSA("RI", "Rhode Island"));
            StateList.Add(new LPStateUSA("SC", "South Carolina"));
            StateList.Add(new LPStateUSA("SD", "South Dakota"));
            StateList.Add(new LPStateUSA("TN", "Tennessee"));
            StateList.Add(new LPStateUSA("TX", "Texas"));
            StateList.Add(new LPStateUSA("UT", "Utah"));
            StateList.Add(new LPStateUSA("VA", "Virginia"));
            StateList.Add(new LPStateUSA("VT", "Vermont"));
            StateList.Add(new LPStateUSA("WA", "Washington"));
            StateList.Add(new LPStateUSA("WI", "Wisconsin"));
            StateList.Add(new LPStateUSA("WV", "West Virginia"));
            StateList.Add(new LPStateUSA("WY", "Wyoming"));
        }

        /// <summary>
        /// Leaves StateList empty and stores both values as given, with no check for null or
        /// length.
        /// </summary>
        public LPStateUSA(string abbr, string fullname)
        {
            StateAbbreviation = abbr;
            StateFullName = fullname;

        }

        /// <summary>
        /// Returns the full name, so anything that displays items through ToString shows the name,
        /// not the abbreviation. For the instance that owns the list this returns null.
        /// </summary>
        public override string ToString()
        {
            return StateFullName;
        }

    }
}
