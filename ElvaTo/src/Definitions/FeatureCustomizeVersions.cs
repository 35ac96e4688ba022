namespace ElvaTo.Definitions
{
    /// <summary>
    /// 自定义词功能的实现方式
    /// </summary>
    public enum FeatureCustomizeVersions
    {
        /// <summary>
        /// 在线服务
        /// </summary>
        Saas,
        /// <summary>
        /// 本地
        /// </summary>
        Local
    }
}
