namespace ElvaTo.Definitions
{
    /// <summary>
    /// 导出勘误表的实现方式
    /// </summary>
    public enum FeatureExportExcelVersions
    {
        /// <summary>
        /// 服务端生成
        /// </summary>
        Server,
        /// <summary>
        /// 本地生成
        /// </summary>
        Local
    }
}
