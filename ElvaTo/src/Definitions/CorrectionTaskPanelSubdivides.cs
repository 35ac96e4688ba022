namespace ElvaTo.Definitions
{
    /// <summary>
    /// 校对任务面板细分
    /// </summary>
    public enum CorrectionTaskPanelSubdivides
    {
        /// <summary>
        /// 标准校对
        /// </summary>
        StandardCheck
    }
}
