namespace ElvaTo.Definitions
{
    /// <summary>
    /// 业务线
    /// </summary>
    public enum BizLines
    {
        /// <summary>
        /// 自有业务
        /// </summary>
        Quadalor,
        /// <summary>
        /// OEM业务
        /// </summary>
        JdtOem
    }
}
