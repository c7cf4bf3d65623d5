namespace QUALARA.Mobile.App.Apis.VRS
{
    /// <summary>
    /// Values are not in numeric order within the regions; the explicit numbers are the fixed
    /// contract, so new members need unused numbers.
    /// </summary>
    public enum ExtendedStatus
    {
        #region Valid
        ValidResult = 0,
        /// <summary>
        /// Counted as a valid result even though it reports that no safety features were found.
        /// </summary>
        NoSafetyFeatures = 32,
        #endregion

        #region No match
        EmptyQualaraResult = 1,
        LpCountryNotAvailable = 30,
        #endregion

        #region Error
        MDCSServiceError = 40,
        FennozoServiceUnavailable = 41,
        InvalidQualaraLicense = 2,
        InvalidRegistrationFormat = 3,
        InvalidDatabaseVersion = 4,
        EmptyRequestMessage = 5,
        /// <summary>
        /// DataProvider has returned a value that is not handled.
        /// </summary>
        UnknownDataProviderResult = 6,
        /// <summary>
        /// VehicleRegistrationService has thrown an exception i.e even though we have defaulted to Ontario.
        /// </summary>
        VehicleRegistrationServiceError = 7,
        /// <summary>
        /// Cannot connect to dataprovider web service or url of data provider could not be found eg. 404
        /// </summary>
        DataProviderUnavailable = 8,
        /// <summary>
        /// DataProvider has returned zero results.
        /// </summary>
        EmptyDataProviderResult = 9,
        /// <summary>
        /// QUALARA has returned a value that is not handled.
        /// </summary>
        UnknownQualaraResult = 10,
        /// <summary>
        /// QUALARA result contains more than the maximum 50 results.
        /// </summary>
        QualaraResultTooBig = 11,
        /// <summary>
        /// The QUALARA result contains the worst case scenario and other vehilces that do not contain any safety features.
        /// </summary>
        QualaraResultOnlyWorstCase = 12,
        /// <summary>
        /// The QUALARA result contains no safety features.
        /// </summary>
        QualaraResultNoSafetyFeatures = 13,
        /// <summary>
        /// The result contains vehicles that have been vehiclepending.
        /// </summary>
        QualaraResultVehiclePending = 14,
        /// <summary>
        /// Vehicle Model Year cannot be identified as it falls between two different years.
        /// </summary>
        QualaraResultModelYearOverlap = 15,
        /// <summary>
        /// Contact the Registration department for this region.
        /// </summary>
        CheckProvider = 16,
        /// <summary>
        /// Continue manual data collection method they have chosen i.e. data from colleague.
        /// </summary>
        DoNotCheckProvider = 17,
        /// <summary>
        /// The data provider is reporting invalid credentials for the customer account.
        /// </summary>
        QualaraResultInvalidDataProviderCredentials = 18,
        InvalidRegistrationState = 19,
        InvalidRegistrationCountry = 20,
        LicensePlateNotReleased = 21,
        QualaraResultAlternativeFuel = 22,
        QualaraResultStandardFuel = 23,
        QualaraResultAftermarketGasFuelType = 24,
        #endregion
    };

    /// <summary>
    /// These values overlap ExtendedStatus numbers (8, 9 and 10); the two enums are separate scales
    /// and should not be cast into each other.
    /// </summary>
    public enum BasicStatus
    {
        RegistrationMatch = 8,
        NoRegistrationMatch = 9,
        NoQualaraMatch = 10
    };
}
