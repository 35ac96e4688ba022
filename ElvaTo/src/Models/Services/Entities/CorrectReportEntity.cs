/*
 * Shapes a correction report. All header counts are strings, and each ReportDetails entry holds
 * its wrong, correct and remark text as lists of DisplayWords fragments, together with a page
 * number string.
 */
namespace ElvaTo.Models.Services.Entities
{
    using System.Collections.Generic;

    public class CorrectReportEntity
    {
        public string reportName { get; set; }
        public string fileName { get; set; }
        public string checkTime { get; set; }
        public string charNum { get; set; }
        public string imageNum { get; set; }
        public string textErrorNum { get; set; }
        public string symbolErrorNum { get; set; }
        public string formatErrorNum { get; set; }
        public string contentRiskNum { get; set; }
        public string knowledgeErrorNum { get; set; }
        public string tipProposalNum { get; set; }

        public List<ReportDetails> list { get; set; }
    }

    public class ReportDetails
    {
        public string errorTypeMsg { get; set; }
        public List<DisplayWords> listWrong { get; set; }
        public List<DisplayWords> listJust { get; set; }
        public List<DisplayWords> listRemarks { get; set; }
        public string pageNum { get; set; }
    }

    /// <summary>
    /// Splitting text into fragments lets only some parts of a phrase carry the highlight flag.
    /// </summary>
    public class DisplayWords
    {
        public string text { get; set; }
        public bool highlight { get; set; }
    }
}
