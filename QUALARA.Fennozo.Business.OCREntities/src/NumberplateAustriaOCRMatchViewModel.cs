/*
 * Match carrying several region-and-registration plates plus one confidence value, set together in
 * the constructor.
 */
using System.Collections.Generic;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateAustriaOCRMatchViewModel : NumberplateOCRMatchViewModel
    {
        public NumberplateAustriaOCRMatchViewModel(IEnumerable<NumberplateAustria> numberplates, float? confidence)
        {
            NumberplateMatches = numberplates;
            Confidence = confidence;
        }

        public IEnumerable<NumberplateAustria> NumberplateMatches { get; set; }

        /// <summary>
        /// The new keyword hides the base Confidence, so code holding a base-typed reference reads
        /// the base property, not this one.
        /// </summary>
        public new float? Confidence { get; set; }
    }
}
