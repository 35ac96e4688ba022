/*
 * Holds a single integer position as the context data for an exported mistake.
 */
namespace ElvaTo.Models.Corrections.CorrectionMistakes.ExportExcelEntities
{
    public class ContextInfo
    {
        /// <summary>
        /// 首个Word标签的标签位置
        /// </summary>
        public int position { get; set; }
    }
}
