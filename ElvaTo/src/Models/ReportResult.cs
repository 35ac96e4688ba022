/*
 * An ApiResult whose data payload is a single string.
 */
namespace ElvaTo.Models
{
    public class ReportResult : ApiResult
    {
        public string data { get; set; }
    }
}
