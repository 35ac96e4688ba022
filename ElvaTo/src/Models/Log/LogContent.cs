namespace ElvaTo.Models.Log
{
    /// <summary>
    /// 日志实体类 - 单个日志的数据结构
    /// </summary>
    public class LogContent
    {
        /// <summary>
        /// 安装流程类型 - 功能安装日志
        /// </summary>
        public string type { get; set; }
        
        /// <summary>
        /// 功能内容 - 功能名称和详细信息
        /// </summary>
        public string content { get; set; }
        
        /// <summary>
        /// 状态 - true表示成功，false表示失败
        /// </summary>
        public bool success { get; set; }
        
        /// <summary>
        /// 错误信息 - 错误类型（如性能、依赖、日志）
        /// </summary>
        public string err { get; set; }

        /// <summary>
        /// 错误内容 - 详细的错误描述信息
        /// </summary>
        public string msg { get; set; }
    }
}
