namespace ElvaTo.Definitions
{
    /// <summary>
    /// 图片分析类型
    /// </summary>
    public enum ImageAnalyzedType
    {
        /// <summary>
        /// 公式图片
        /// </summary>
        FormulaImage = 1,
        /// <summary>
        /// 从哈希表读取
        /// </summary>
        Cached = 2
    }
}
