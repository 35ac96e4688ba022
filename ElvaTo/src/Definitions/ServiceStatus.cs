namespace ElvaTo.Definitions
{
    /// <summary>
    /// 本地服务操作
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// 启动
        /// </summary>
        Start,
        /// <summary>
        /// 停止
        /// </summary>
        Stop,
        /// <summary>
        /// 重启
        /// </summary>
        Restart
    }
}
