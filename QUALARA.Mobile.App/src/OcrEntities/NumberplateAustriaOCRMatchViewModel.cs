/*
 * Pairs a set of Austrian plate candidates with one optional confidence. The constructor stores
 * both as given, with no null checks.
 */
using System.Collections.Generic;

namespace QUALARA.Mobile.App.OcrEntities;

public class NumberplateAustriaOCRMatchViewModel : NumberplateOCRMatchViewModel
{
    public NumberplateAustriaOCRMatchViewModel(IEnumerable<NumberplateAustria> numberplates, float? confidence)
    {
        NumberplateMatches = numberplates;
        Confidence = confidence;
    }

    public IEnumerable<NumberplateAustria> NumberplateMatches { get; set; }
    public float? Confidence { get; set; }
}
