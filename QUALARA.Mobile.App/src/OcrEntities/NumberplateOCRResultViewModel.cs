using QUALARA.Mobile.App.OcrEntities.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace QUALARA.Mobile.App.OcrEntities
{
    public class NumberplateOCRResultViewModel : INumberplateOCRResultViewModel<NumberplateOCRMatchViewModel>
    {
        public NumberplateOCRResultViewModel()
        {
        }

        /// <summary>
        /// How possible matches (most of these matches shouldn't be relevant since there
        /// is a confidence factor residing in these objects
        /// </summary>
        public IEnumerable<NumberplateOCRMatchViewModel> Matches { get; set; }

        /// <summary>
        /// Country/Region identifier. For now: 1 = Europe, 3 = USA
        /// </summary>
        public int? Country { get; set; }

        /// <summary>
        /// Depending on USA, this value can represent a US State
        /// </summary>
        public string State { get; set; }

        public bool HasMatches
        {
            get
            {
                // Count() walks the whole sequence, and TakeBestMatch enumerates it again, so a
                // lazy query runs twice.
                return (Matches != null && Matches.Count() > 0);
            }
        }

        /// <summary>
        /// From the list of matches of the vehicle registration number, gets the best match
        /// regarding the confidence value.
        /// </summary>
        public NumberplateOCRMatchViewModel TakeBestMatch()
        {
            // Example: confidences 0.8, null and 0.95 return the 0.95 match. Null sorts last, and
            // ties keep their input order.
            if (HasMatches)
            {
                return Matches.OrderByDescending(r => r.Confidence).FirstOrDefault();
            }
            return null;
        }
    }
}
