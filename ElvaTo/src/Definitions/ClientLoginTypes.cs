namespace ElvaTo.Definitions
{
    /// <summary>
    /// 客户端登录方式
    /// </summary>
    public enum ClientLoginTypes
    {
        /// <summary>
        /// 账号登录
        /// </summary>
        Account
    }
}
