namespace ElvaTo.Definitions
{
    /// <summary>
    /// 设置项的值类型；成员名与CLR类型名一致，Converter.GetValue按名字比较
    /// </summary>
    public enum ValueTypes
    {
        /// <summary>
        /// 字符串
        /// </summary>
        String,
        /// <summary>
        /// 布尔
        /// </summary>
        Boolean,
        /// <summary>
        /// 32位整数
        /// </summary>
        Int32,
        /// <summary>
        /// 64位整数
        /// </summary>
        Int64,
        /// <summary>
        /// 枚举
        /// </summary>
        Enum
    }
}
