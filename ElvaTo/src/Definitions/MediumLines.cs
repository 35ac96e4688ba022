namespace ElvaTo.Definitions
{
    /// <summary>
    /// 产品介质
    /// </summary>
    public enum MediumLines
    {
        /// <summary>
        /// 在线
        /// </summary>
        Online,
        /// <summary>
        /// GVAUTO
        /// </summary>
        GVAUTO,
        /// <summary>
        /// JAS
        /// </summary>
        JAS,
        /// <summary>
        /// JAS2
        /// </summary>
        JAS2
    }
}
