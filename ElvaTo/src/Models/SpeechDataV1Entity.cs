namespace ElvaTo.Models
{
    /// <summary>
    /// 讲话稿数据
    /// </summary>
    public class SpeechDataV1Entity
    {
        /// <summary>
        /// 讲话稿原文
        /// </summary>
        public string content { get; set; }
    }
}
