namespace ElvaTo.Definitions
{
    /// <summary>
    /// 上传日志类型，作为log_type发送
    /// </summary>
    public enum UploadLogType
    {
        /// <summary>
        /// 安装日志
        /// </summary>
        Install = 1,
        /// <summary>
        /// 校对日志
        /// </summary>
        Correcting = 2
    }
}
