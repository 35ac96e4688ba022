namespace ElvaTo.Definitions
{
    /// <summary>
    /// 升级申请类型
    /// </summary>
    public enum UpgradeApplyType
    {
        /// <summary>
        /// 正式
        /// </summary>
        Formal = 1
    }
}
