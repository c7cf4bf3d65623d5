namespace QUALARA.Mobile.App.OcrEntities
{
    /// <summary>
    /// RegistrationMatch defaults to null, so a new instance counts as no match.
    /// </summary>
    public class NumberplateOCRMatchViewModel
    {
        public NumberplateOCRMatchViewModel()
        {
        }

        /// <summary>
        /// Relevant for the use by QUALARA API. If this property contains something different from null
        /// it's considered a match
        /// </summary>
        public string RegistrationMatch { get; set; }

        /// <summary>
        /// 1.0 (100%) ist the maximum confidence value
        /// </summary>
        public float? Confidence { get; set; }
    }
}
