/*
 * Reply envelope; Data holds the payload that ReadAsync parses again as the target type.
 */
namespace QUALARA.Fennozo.OCRService.Api.Api.Responses
{
    internal class DataApiResponse
    {
        public object Data { get; set; }
    }
}
