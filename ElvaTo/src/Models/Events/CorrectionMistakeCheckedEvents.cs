namespace ElvaTo.Models.Events
{
    /// <summary>
    /// 错误勾选事件
    /// </summary>
    public enum CorrectionMistakeCheckedEvents
    {
        /// <summary>
        /// 不勾选 
        /// </summary>
        Unchecked,
        /// <summary>
        /// 勾选 
        /// </summary>
        Checked
    }
}
