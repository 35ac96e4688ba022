namespace ElvaTo.Definitions
{
    /// <summary>
    /// 服务端返回码
    /// </summary>
    public enum QuadalorStatusCodes
    {
        /// <summary>
        /// 成功
        /// </summary>
        OK = 200,
        /// <summary>
        /// 其他错误
        /// </summary>
        OtherError = 500
    }
}
