/*
 * A VIN reading with its confidence. The two-argument constructor rejects a null VIN, while the
 * empty constructor leaves Vin null.
 */
using System;

namespace QUALARA.Mobile.App.OcrEntities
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
