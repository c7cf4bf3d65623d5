namespace QUALARA.Fennozo.VRS
{
    /// <summary>
    /// Detailed result code. The numbering has gaps after 0x18, 0x1E and 0x20, so do not assume
    /// values are contiguous when casting or validating.
    /// </summary>
    public enum ExtendedStatus
    {
        /// <summary>
        /// Result is valid
        /// </summary>
        ValidResult = 0x00,

        /// <summary>
        /// Empty QUALARA Result
        /// </summary>
        EmptyQualaraResult = 0x01,

        /// <summary>
        /// Invalid QUALARA License
        /// </summary>
        InvalidQualaraLicense = 0x02,

        /// <summary>
        /// Invalid Registration Format
        /// </summary>
        InvalidRegistrationFormat = 0x03,

        /// <summary>
        /// Invalid Database Version
        /// </summary>
        InvalidDatabaseVersion = 0x04,

        /// <summary>
        /// Empty Request Message
        /// </summary>
        EmptyRequestMessage = 0x05,

        /// <summary>
        /// Unknown Data Provider Result
        /// </summary>
        UnknownDataProviderResult = 0x06,

        /// <summary>
        /// Vehicle Registration Service Error
        /// </summary>
        VehicleRegistrationServiceError = 0x07,

        /// <summary>
        /// Data Provider Unavailable
        /// </summary>
        DataProviderUnavailable = 0x08,

        /// <summary>
        /// Empty Data Provider Result
        /// </summary>
        EmptyDataProviderResult = 0x09,

        /// <summary>
        /// Unknown Qualara Result
        /// </summary>
        UnknownQualaraResult = 0x0A,

        /// <summary>
        /// Qualara Result Too Big
        /// </summary>
        QualaraResultTooBig = 0x0B,

        /// <summary>
        /// Qualara Result Only Worst Case
        /// </summary>
        QualaraResultOnlyWorstCase = 0x0C,

        /// <summary>
        /// Qualara Result No Safety Features
        /// </summary>
        QualaraResultNoSafetyFeatures = 0x0D,

        /// <summary>
        /// Qualara Result Vehicle Pending
        /// </summary>
        QualaraResultVehiclePending = 0x0E,

        /// <summary>
        /// Qualara Result Model Year Overlap
        /// </summary>
        QualaraResultModelYearOverlap = 0x0F,

        /// <summary>
        /// Check provider.
        /// </summary>
        CheckProvider = 0x10,

        ///<summary>
        ///Do not check the provider.
        ///</summary>
        DoNotCheckProvider = 0x11,

        /// <summary>
        /// Invalid Data Provider Credentials
        /// </summary>
        QualaraResultInvalidDataProviderCredentials = 0x12,

        /// <summary>
        /// Invalid Registration State
        /// </summary>
        InvalidRegistrationState = 0x13,

        /// <summary>
        /// Invalid Registration Country
        /// </summary>
        InvalidRegistrationCountry = 0x14,

        /// <summary>
        /// License Plate not yet released.
        /// </summary>
        LicensePlateNotReleased = 0x15,

        /// <summary>
        /// Qualara Result Alternative Fuel
        /// </summary>
        QualaraResultAlternativeFuel = 0x16,

        /// <summary>
        /// Qualara Result Standard Fuel
        /// </summary>
        QualaraResultStandardFuel = 0x17,

        /// <summary>
        /// Qualara Result Aftermarket Gas Fuel Type
        /// </summary>
        QualaraResultAftermarketGasFuelType = 0x18,

        /// <summary>
        /// Language not available for license plate country
        /// </summary>
        LpCountryNotAvailable = 0x1E,

        /// <summary>
        /// A valid VIN was provided, but does not contain any safety information.
        /// </summary>
        NoSafetyFeatures = 0x20,

        /// <summary>
        /// MDCS Service Error
        /// </summary>
        MDCSServiceError = 0x28,

        /// <summary>
        /// Fennozo Service Unavailable
        /// </summary>
        FennozoServiceUnavailable = 0x29
    }
}
