namespace ElvaTo.Definitions
{
    /// <summary>
    /// 更新分支；数值作为industry发送给服务端
    /// </summary>
    public enum UpgradeBranches
    {
        /// <summary>
        /// 通用版本
        /// </summary>
        Offical = 1,
        /// <summary>
        /// 出版行业版本
        /// </summary>
        PublishmentIndustry = 2
    }
}
