namespace QUALARA.Fennozo.VRS
{
    /// <summary>
    /// Top-level match result. The values begin at 0x08, not zero, so a default(BasicStatus) of 0
    /// has no named member.
    /// </summary>
    public enum BasicStatus
    {
        /// <summary>
        /// Status indicating that the registration data and QUALARA data returned by the data provider match.
        /// <para>
        /// Also used to indicate unknown statuses returned by the data provider. 
        /// Because of it, always confirm on extendedStatus before assuming that a certain BasicStatus indicates a 
        /// <see cref="ExtendedStatus.ValidResult"/> on the <see cref="ExtendedStatus"/>.
        /// </para>
        /// </summary>
        RegistrationMatch = 0x08,

        /// <summary>
        /// Status indicating that the registration data provided does not match the data provider.
        /// </summary>
        NoRegistrationMatch = 0x09,

        /// <summary>
        /// Status indicating that there is no QUALARA match for the registration data provided.
        /// </summary>
        NoQualaraMatch = 0x0A,
    }
}
