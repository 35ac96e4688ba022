namespace ElvaTo.Definitions
{
    /// <summary>
    /// 运行环境
    /// </summary>
    public enum Environments
    {
        /// <summary>
        /// 测试环境
        /// </summary>
        Beta
    }
}
