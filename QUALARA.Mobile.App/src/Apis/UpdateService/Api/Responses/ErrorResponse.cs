namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Responses
{
    /// <summary>
    /// api error 
    /// </summary>
    internal class ErrorResponse
    {
        /// <summary>
        /// status code of api error
        /// </summary>
        public int StatusCode { get; set; }
        /// <summary>
        /// message of api error
        /// </summary>
        public string? Message { get; set; }
    }
}
