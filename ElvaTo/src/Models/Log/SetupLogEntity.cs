namespace ElvaTo.Models.Log
{
    using System.Collections.Generic;
    using Definitions;
    
    /// <summary>
    /// 安装日志发送实体类 - API字段必现结构不可修改
    /// </summary>
    public class SetupLogEntity
    {
        /// <summary>
        /// 时间 - 安装时间，格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string dateTime { get; set; }
        
        /// <summary>
        /// 公网IP - 用户的公网IP地址
        /// </summary>
        public string publicIP { get; set; }
        
        /// <summary>
        /// 设备IP - 用户设备的本地IP地址
        /// </summary>
        public string localIP { get; set; }
        
        /// <summary>
        /// 设备码 - MachineCode，用于标识用户设备
        /// </summary>
        public string machineCode {get;set;}
        
        /// <summary>
        /// 系统权限 - 当前是否以管理员权限运行程序
        /// </summary>
        public bool isAdministrator { get; set; }
        
        /// <summary>
        /// Office版本 - 用户Office版本名称，如：
        /// - Office2003
        /// - Office2007  
        /// - Office2010
        /// - Office2013
        /// - Office2016+
        /// </summary>
        public string OfficeVersion { get; set; }
        
        /// <summary>
        /// WPS版本 - 用户WPS版本名称，如：
        /// - WPS7
        /// - WPS8
        /// - WPS9
        /// - WPSUnKnow
        /// </summary>
        public string wpsVersion { get; set; }

        /// <summary>
        /// 日志内容 - 各种功能的安装记录
        /// </summary>
        public List<LogContent> logContent { get; set; }
    }
}
