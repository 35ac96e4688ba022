/*
 * Bundles a progress snapshot with a list of check items and the check settlement info.
 * ProgressBody keeps its word counts and percent as strings, so callers must parse them before
 * doing any arithmetic.
 */
namespace ElvaTo.Models
{
    using System.Collections.Generic;
    using Models.Corrections;

    /// <summary>
    /// 进度数据
    /// </summary>
    public class ProgressData
    {
        public ProgressBody progress { get; set; }

        public List<BriefCheckItemv1> checklist { get; set; }

        public CorrectionCheckSettlementModel check_info { get; set; }
    }
    /// <summary>
    /// 进度数据
    /// </summary>
    public class ProgressBody
    {
        public string total_word { get; set; }

        public string current_word { get; set; }

        public string percent { get; set; }
    }
}
