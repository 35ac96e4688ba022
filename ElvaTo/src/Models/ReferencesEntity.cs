namespace ElvaTo.Models
{
    /// <summary>
    /// Pairs a position in the document with the citation found there.
    /// </summary>
    public class ReferencesEntity
    {
        /// <summary>
        /// 位置
        /// </summary>
        public string position { get; set; }

        /// <summary>
        /// 引用
        /// </summary>
        public string cite { get; set; }
    }
}
