namespace ElvaTo.Models.Corrections.CorrectionMistakes
{
    /// <summary>
    /// 修改类别
    /// </summary>
    public enum CorrectionMistakeModifiedCategories
    {
        /// <summary>
        /// 普通内容
        /// </summary>
        Normal,
        /// <summary>
        /// 增加内容
        /// </summary>
        Additional,
        /// <summary>
        /// 删除内容
        /// </summary>
        Removed,
        /// <summary>
        /// 混合内容
        /// </summary>
        Mixed
    }
}
