namespace ElvaTo.Definitions
{
    /// <summary>
    /// 通用开关；Enabled发送"1"，其他非Disabled值发送"2"
    /// </summary>
    public enum QuadalorStandardSwitcher
    {
        /// <summary>
        /// 不可用
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// 开启
        /// </summary>
        Enabled = 1,
        /// <summary>
        /// 关闭
        /// </summary>
        Closed = 2
    }
}
