namespace ElvaTo.Interfaces.Visualizations
{
    /// <summary>
    /// 可视化操作接口
    /// </summary>
    public interface IProgressVisualization
    {
        /// <summary>
        /// 进度值
        /// </summary>
        double ProgressValue { get; set; }
    }
}
