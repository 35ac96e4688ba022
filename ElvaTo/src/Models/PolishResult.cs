/*
 * AI polishing progress reply, with the progress carried in data.
 */
namespace ElvaTo.Models
{
    /// <summary>
    /// AI润色进度结果
    /// </summary>
    public class PolishResult : ApiResult
    {
        public ProgressData data { get; set; }
    }
}
