namespace ElvaTo.Models
{
    /// <summary>
    /// 分段队列
    /// </summary>
    public class SegmentQueue
    {
        /// <summary>
        /// 是最后一段
        /// </summary>
        public bool IsLast { get; set; }

        /// <summary>
        /// 段落文本
        /// </summary>
        public string TextSegment { get; set; }
    }
}
