/*
 * Collects Austrian plate matches and picks the one whose own Confidence is highest.
 */
using QUALARA.Fennozo.Business.OCREntities.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateAustriaOCRResultViewModel : INumberplateOCRResultViewModel<NumberplateAustriaOCRMatchViewModel>
    {
        public int? Country { get; set; }

        /// <summary>
        /// False when Matches is null or empty, so TakeBestMatch returns null instead of throwing.
        /// </summary>
        public bool HasMatches => Matches != null && Matches.Any();

        public IEnumerable<NumberplateAustriaOCRMatchViewModel> Matches { get; set; }

        public NumberplateAustriaOCRMatchViewModel TakeBestMatch()
        {
            if (HasMatches)
            {
                // Null confidences sort last, and OrderByDescending is stable, so equal scores
                // keep their input order.
                return Matches.OrderByDescending(r => r.Confidence).FirstOrDefault();        
            }

            return null;
        }
    }
}
