using System.Diagnostics;
using ElvaTo.Util;

namespace ElvaTo.Util
{
    /// <summary>
    /// Customize is pinned at 999 so that named formats added later keep their implicit values
    /// without colliding with it; only this member needs a format string passed alongside.
    /// </summary>
    public enum Pattern
    {
        /// <summary>
        /// 标准的UTC格式。精确到秒。及其适合存储在数据库中，拼接字符串。示例：2014-09-19T03:14:35.155
        /// </summary>
        UTC,
        /// <summary>
        /// 国际标准时间。本质上GMT是一个时区的名称，但由于本初子午线的原因，人们常用此来表示标准时间，但在严格要求的环合中，一般以UTC来代表标准时间而GMT表示一个时区名称。示例：2008-02-25 03:14:35.155 GMT
        /// </summary>
        GMT,
        /// <summary>
        /// 普通格式。没什么用，一般用于显示文件的最后访问时间。示例：2014年09月19日 11:11:35.155
        /// </summary>
        Normal,
        /// <summary>
        /// 无符号的格式。可以直接用于文件命名。当需要严格区分不同文件的命名时，使用此模式。示例：20140919111235155
        /// </summary>
        NoSymbol,
        /// <summary>
        /// 如果你拼接的字符串包含了时区信息，你可以将用户时区转为UTC模式。示例：2014-09-19T03:14:35.155Z
        /// </summary>
        UTCZ,
        /// <summary>
        /// 日期，年月日。示例：2018-01-01
        /// </summary>
        Ymd,
        /// <summary>
        /// 日期时间。到秒。常用于记录方法的开始或某个固定时间。示例：2019-12-03 16:10:11
        /// </summary>
        YmdHisHasSpace,
        /// <summary>
        /// 时间，时分秒。示例：13:07:03
        /// </summary>
        His,
        /// <summary>
        /// 带空格的时分秒。示例：15:07:03
        /// </summary>
        HisHaseSpace,
        /// <summary>
        /// 自定义,传递一个格式字符串
        /// </summary>
        Customize = 999,
    }

    /// <summary>
    /// Ordered from All up to None, so a numeric threshold comparison works: a message is shown
    /// when its level is at or above the configured one, All lets everything through, and None
    /// blocks everything.
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 调试信息
        /// </summary>
        Debug,
        /// <summary>
        /// 程序运行信息
        /// </summary>
        Info,
        /// <summary>
        /// 警告信息
        /// </summary>
        Warn,
        /// <summary>
        /// 异常信息
        /// </summary>
        Error,
        /// <summary>
        /// 无
        /// </summary>
        None
    }

    /// <summary>
    /// Marks which stream a line of command output came from, letting a single handler serve both
    /// the standard-output and error-output callbacks.
    /// </summary>
    public enum DelReadTypes
    {
        Standard,
        Error
    }

    public delegate bool DelReadStdOutput(string result, DelReadTypes type);
    public delegate bool DelReadErrOutput(string result, DelReadTypes type);
    public delegate bool DelCommandEnd(bool CommandResult, string result, string input);
}
