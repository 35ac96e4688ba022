namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// 校对结算信息
    /// </summary>
    public class CorrectionCheckSettlementModel
    {
        /// <summary>
        /// 剩余字数
        /// </summary>
        public int wordleft_nums { get; set; }
    }
}
