namespace ElvaTo.Definitions
{
    /// <summary>
    /// 升级提示类型
    /// </summary>
    public enum UpgradeCueType
    {
        /// <summary>
        /// 官方
        /// </summary>
        Offical = 1
    }
}
