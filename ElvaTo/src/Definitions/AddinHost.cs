namespace ElvaTo.Definitions
{
    /// <summary>
    /// 文档载体
    /// </summary>
    public enum AddinHost
    {
        /// <summary>
        /// Microsoft Office
        /// </summary>
        MicroSoft
    }
}
