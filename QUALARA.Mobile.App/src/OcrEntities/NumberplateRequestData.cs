namespace QUALARA.Mobile.App.OcrEntities
{
    /// <summary>
    /// Unset ints stay 0, which matches none of the documented Country codes 1 and 3.
    /// </summary>
    public class NumberplateRequestData
    {
        public NumberplateRequestData()
        {
        }

        public string IDCode { get; set; }

        /// <summary>
        /// Info abount language/location, is 1 in EUROPE 
        /// </summary>
        public int Locale { get; set; }

        /// <summary>
        /// Country/Region identifier. For now: 1 = Europe, 3 = USA
        /// </summary>
        public int Country { get; set; }

        /// <summary>
        /// Info about the state in USA, e.g. AR
        /// </summary>
        public string CountryState { get; set; }
    }
}
