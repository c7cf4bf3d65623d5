/*
 * Holds an OCR result for Austrian plates and picks the match with the highest confidence.
 */
using QUALARA.Mobile.App.OcrEntities.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace QUALARA.Mobile.App.OcrEntities
{
    public class NumberplateAustriaOCRResultViewModel : INumberplateOCRResultViewModel<NumberplateAustriaOCRMatchViewModel>
    {
        public int? Country { get; set; }

        public bool HasMatches
        {
            get
            {
                return Matches != null && Matches.Any();
            }
        }

        public IEnumerable<NumberplateAustriaOCRMatchViewModel> Matches { get; set; }

        public NumberplateAustriaOCRMatchViewModel TakeBestMatch()
        {
            if (HasMatches)
            {
                // Descending order puts null confidences last, so any match with a value wins over
                // one without. Ties keep their original order.
                return Matches.OrderByDescending(r => r.Confidence).FirstOrDefault();
            }
            return null;
        }
    }
}
