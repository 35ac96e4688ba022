namespace ElvaTo.Definitions
{
    /// <summary>
    /// 用户对错误的处理方式
    /// </summary>
    public enum MistakeCorrectTypes
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown,
        /// <summary>
        /// 删除
        /// </summary>
        Delete,
        /// <summary>
        /// 替换
        /// </summary>
        Replace,
        /// <summary>
        /// 忽略
        /// </summary>
        Ignore
    }
}
