/*
 * One error item as the check service returns it, keeping the server's lowercase and snake_case
 * field names. It carries a single position, the flagged word with its context, and type, method
 * and module descriptions. It also holds suggestions with scores, an error level and optional
 * speech, tag and extension data. jdt_umignore reuses the Disabled/Enabled/Closed switch values.
 */
namespace ElvaTo.Models.Corrections
{
    using System.Collections.Generic;
    using ElvaTo.Definitions;
    using Models.Corrections.CorrectionMistakes.ExportExcelEntities;

    /// <summary>
    /// 校对接口返回的单个错误项
    /// </summary>
    public class BriefCheckItemv1
    {
        public int position { get; set; }
        public string word { get; set; }
        public string wordHtml { get; set; }
        public string context { get; set; }
        public CommProDto type { get; set; }
        public int action { get; set; }
        public string other_index { get; set; }
        public List<string> ragSentences { get; set; }
        public List<string> referSentences { get; set; }
        public ContextInfo contextInfo { get; set; }
        public int um_error_level { get; set; }
        public string importantWordExplanation { get; set; }
        public QuadalorStandardSwitcher jdt_umignore { get; set; }
        public List<string> suggest { get; set; }
        public List<double> suggestScore { get; set; }
        public string explanation { get; set; }
        public CommProDto method { get; set; }
        public CommProDto checkModule { get; set; }
        public SpeechDataV1Entity speechData { get; set; }
        public string[] tags { get; set; }
        public string extends { get; set; }
    }
}
