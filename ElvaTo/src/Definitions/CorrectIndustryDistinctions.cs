namespace ElvaTo.Definitions
{
    /// <summary>
    /// 校对行业细分
    /// </summary>
    public enum CorrectIndustryDistinctions
    {
        /// <summary>
        /// 标准校对
        /// </summary>
        StandardCheck
    }
}
