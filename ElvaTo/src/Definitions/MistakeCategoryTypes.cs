namespace ElvaTo.Definitions
{
    /// <summary>
    /// 错误分类；High、Normal、Low、Custom与服务端um_error_level一致
    /// </summary>
    public enum MistakeCategoryTypes
    {
        /// <summary>
        /// 所有错误
        /// </summary>
        AllMistake = 0,
        /// <summary>
        /// 严重错误
        /// </summary>
        High = 1,
        /// <summary>
        /// 一般错误
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 疑似错误
        /// </summary>
        Low = 3,
        /// <summary>
        /// 自定义词
        /// </summary>
        Custom = 4,
        /// <summary>
        /// 全部结果
        /// </summary>
        AllPolish = 5,
        /// <summary>
        /// 风险提示
        /// </summary>
        Risk = 6,
        /// <summary>
        /// 修改记录
        /// </summary>
        Corrected = 7
    }
}
