/*
 * Country-dependent switches, each nullable so that an absent setting stays distinct from false,
 * plus a set of servers and nested BelgiumCustomSettings.
 */
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class CountrySpecific
    {
        public CountrySpecific()
        {
            // Servers starts as an empty HashSet, so a newly constructed instance never has a null
            // collection.
            this.Servers = new HashSet<Server>();
        }

        public bool? EnableNumberPlate { get; set; }

        public bool? EnableVIN { get; set; }

        public bool? EnableCRSID { get; set; }

        public bool? EnableOEMID { get; set; }

        public bool? ShowUKIdentifier { get; set; }

        public ICollection<Server> Servers { get; set; }

        public BelgiumCustomSettings BelgiumCustomSettings { get; set; }

    }
}
