/*
 * Immutable pair of region and registration strings, both required to be non-null, that formats
 * itself for display.
 */
using System;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateAustria
    {
        public NumberplateAustria(string region, string registration)
        {
            Region = region ?? throw new ArgumentNullException(nameof(region));
            Registration = registration ?? throw new ArgumentNullException(nameof(registration));
        }

        public string Region { get; }
        public string Registration { get; }

        public override string ToString()
        {
            // A blank region is dropped, so ("AB", "123") prints "AB 123" but (" ", "123") prints
            // "123".
            if (!string.IsNullOrWhiteSpace(Region))
            {
                return $"{Region} {Registration}";
            }

            return Registration;
        }
    }
}
