namespace ElvaTo.Definitions
{
    /// <summary>
    /// 公式分析结果
    /// </summary>
    public enum FormulaAnalyzedResult
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 已纠正
        /// </summary>
        Corrected = 2
    }
}
