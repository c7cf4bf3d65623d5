namespace QUALARA.Fennozo.Business.OCREntities
{
    /// <summary>
    /// Common fields for file-based plate recognition, matching NumberplateRequestData field for
    /// field.
    /// </summary>
    public class OCRNumberplateFileData
    {
        public OCRNumberplateFileData()
        {
        }

        /// <summary>
        /// signature id (not required for HDV)
        /// </summary>
        public string IDCode { get; set; }

        /// <summary>
        /// culture id ex: (tr_TR)
        /// </summary>
        public int Locale { get; set; }

        /// <summary>
        /// Country is a plain int, so it defaults to 0 when not supplied.
        /// </summary>
        public int Country { get; set; }

        /// <summary>
        /// Alphanumeric state code identified by
        /// USCountryCodes.USLocationCode LocationCd
        /// </summary>
        public string CountryState { get; set; }
    }
}
