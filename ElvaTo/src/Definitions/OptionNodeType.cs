namespace ElvaTo.Definitions
{
    /// <summary>
    /// 设置项的编辑控件类型
    /// </summary>
    public enum OptionNodeType
    {
        /// <summary>
        /// 文本框
        /// </summary>
        Text,
        /// <summary>
        /// 下拉选择
        /// </summary>
        Select,
        /// <summary>
        /// 开关
        /// </summary>
        Switcher,
        /// <summary>
        /// 多选
        /// </summary>
        Multiple
    }
}
