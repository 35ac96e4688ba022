namespace ElvaTo.Definitions
{
    /// <summary>
    /// 错误类型能力，值为服务端的类型Id（belongId）
    /// </summary>
    public enum MistakeTypeAbilities
    {
        /// <summary>
        /// 谩骂检查
        /// </summary>
        AbusiveCheck = 111,
        /// <summary>
        /// 公式检查
        /// </summary>
        FormatFormulaCheck = 9427,
        /// <summary>
        /// 图序号
        /// </summary>
        FormatImageSequence = 39001,
        /// <summary>
        /// 表序号
        /// </summary>
        FormatTableSequence = 39002,
        /// <summary>
        /// 公式序号
        /// </summary>
        FormatFormulaSequence = 39003,
        /// <summary>
        /// 参考文献
        /// </summary>
        FormatLiterature = 39101,
        /// <summary>
        /// 章节
        /// </summary>
        FormatChapter = 39201,
        /// <summary>
        /// 脚注
        /// </summary>
        FormatFootnote = 39301,
        /// <summary>
        /// 尾注
        /// </summary>
        FormatEndnote = 39302
    }
}
