/*
 * Raw check reply. data wraps the error and important-note lists, the filtered-out counts,
 * settlement info and the async task fields. async is nullable, so a reply that omits it stays
 * distinct from an explicit false.
 */
namespace ElvaTo.Models
{
    using System.Collections.Generic;
    using Models.Corrections;

    /// <summary>
    /// 校对接口的原始返回
    /// </summary>
    public class CorrectBriefResultv1 : ApiResult
    {
        public CorrectBriefDatav1 data { get; set; }
    }

    public class CorrectBriefDatav1
    {
        public List<BriefCheckItemv1> checklist { get; set; }
        public List<BriefCheckItemv1> important_note { get; set; }

        /// <summary>
        /// 当前版本不可查看的错误，按类型计数
        /// </summary>
        public List<FilterCheckItemv1> filter_checklist { get; set; }
        public CorrectionCheckSettlementModel check_info { get; set; }
        public bool? async { get; set; }
        public string task_id { get; set; }
    }

    /// <summary>
    /// One filtered-out group: nums items of the given type at level um_error_level, reported only
    /// as a count.
    /// </summary>
    public class FilterCheckItemv1
    {
        public int nums { get; set; }
        public string name { get; set; }
        public CommProDto type { get; set; }
        public int um_error_level { get; set; }
    }
}
