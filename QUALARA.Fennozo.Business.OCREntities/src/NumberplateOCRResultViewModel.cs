/*
 * Holds generic plate matches with an optional country and state, and picks the match with the
 * highest confidence.
 */
using QUALARA.Fennozo.Business.OCREntities.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateOCRResultViewModel : INumberplateOCRResultViewModel<NumberplateOCRMatchViewModel>
    {
        public NumberplateOCRResultViewModel()
        {
        }

        public IEnumerable<NumberplateOCRMatchViewModel> Matches { get; set; }

        public int? Country { get; set; }
        public string State { get; set; }
        /// <summary>
        /// Count() walks the whole sequence when it is not a collection, and TakeBestMatch then
        /// enumerates Matches again.
        /// </summary>
        public bool HasMatches => Matches != null && Matches.Count() > 0;

        public NumberplateOCRMatchViewModel TakeBestMatch()
        {
            if (HasMatches)
            {
                // Unscored entries sort after scored ones, so confidences 0.4, null and 0.9 yield
                // the 0.9 match.
                return Matches.OrderByDescending(r => r.Confidence).FirstOrDefault();
            }

            return null;
        }
    }
}
