namespace QUALARA.Fennozo.ConfigService.Api.Api.Responses
{
    /// <summary>
    /// Wrapper class for API response messages that are sent in Json format
    /// </summary>
    internal class DataApiResponse
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public object Data { get; set; }
    }
}
