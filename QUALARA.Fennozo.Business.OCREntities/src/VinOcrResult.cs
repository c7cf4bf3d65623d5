/*
 * VIN text with a confidence score; the two-argument constructor rejects a null VIN, but the
 * parameterless one leaves Vin null and Confidence zero.
 */
using System;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class VinOcrResult
    {
        public VinOcrResult(string vin, double confidence)
        {
            Vin = vin ?? throw new ArgumentNullException(nameof(vin));
            Confidence = confidence;
        }

        public VinOcrResult()
        {
        }

        public double Confidence { get; set; }
        public string Vin { get; set; }
    }
}
