namespace ElvaTo.Definitions
{
    /// <summary>
    /// 插件内统一维护一个状态类
    /// </summary>
    public  class AppStatus
    {

        /// <summary>
        /// Process-wide static state shared by every window and task pane, with no locking around
        /// it.
        /// </summary>
        public static string ApiFrom { get; set; }

        /// <summary>
        /// 系统协议是否登录
        /// </summary>
        public static bool IsSystemLogin { get; set; }

    }
}
