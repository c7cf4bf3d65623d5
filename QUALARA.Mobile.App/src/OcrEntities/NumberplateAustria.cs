using System;

namespace QUALARA.Mobile.App.OcrEntities
{
    public class NumberplateAustria
    {
        /// <summary>
        /// Null throws, but empty or whitespace strings are accepted.
        /// </summary>
        public NumberplateAustria(string region, string registration)
        {
            Region = region ?? throw new ArgumentNullException(nameof(region));
            Registration = registration ?? throw new ArgumentNullException(nameof(registration));
        }

        /// <summary>
        /// Corresponds to the state in austria. Not necessary to know in the app context.
        /// </summary>
        public string Region { get; }

        /// <summary>
        /// Corresponds to the license plate in austria
        /// </summary>
        public string Registration { get; }

        public override string ToString()
        {
            // A whitespace-only Region is dropped: ("AB", "123") gives "AB 123", and (" ", "123")
            // gives "123".
            if (!string.IsNullOrWhiteSpace(Region))
            {
                return Region + " " + Registration;
            }
            else
            {
                return Registration;
            }
        }
    }
}
