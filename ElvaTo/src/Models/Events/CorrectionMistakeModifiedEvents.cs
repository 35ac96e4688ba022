namespace ElvaTo.Models.Events
{
    /// <summary>
    /// 错误修改事件
    /// </summary>
    public enum CorrectionMistakeModifiedEvents
    {
        /// <summary>
        /// 修改
        /// </summary>
        Modify,
        /// <summary>
        /// 忽略
        /// </summary>
        Ignore,
        /// <summary>
        /// 撤销
        /// </summary>
        Revocation,
        /// <summary>
        /// 添加词典
        /// </summary>
        AddRightWord,
        /// <summary>
        /// 删除
        /// </summary>
        Remove
    }
}
