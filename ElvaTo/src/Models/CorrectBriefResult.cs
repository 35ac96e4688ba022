/*
 * Check result in the client's shape: the error list, the important notes, settlement data and the
 * async task fields, with code and message inherited. Both lists start empty, so a result with no
 * errors can be iterated without a null check.
 */
namespace ElvaTo.Models
{
    using System.Collections.Generic;
    using Models.Corrections;

    /// <summary>
    /// 校对结果：错误列表与重要提及
    /// </summary>
    public class CorrectBriefResult : ApiResult
    {
        public string articleType { get; set; }
        public string ability { get; set; }
        public List<CorrectionMistake> checklist { get; set; } = new List<CorrectionMistake>();
        public List<CorrectionMistake> importantnote { get; set; } = new List<CorrectionMistake>();
        public CorrectionCheckSettlementModel CheckSettlement { get; set; }

        /// <summary>
        /// 异步任务时为true，task_id用于查询进度
        /// </summary>
        public bool async { get; set; }
        public string task_id { get; set; }
    }
}
