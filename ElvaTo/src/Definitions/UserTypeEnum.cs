namespace ElvaTo.Definitions
{
    /// <summary>
    /// 账户类型，服务端以数字version返回
    /// </summary>
    public enum UserTypeEnum
    {
        /// <summary>
        /// 体验版
        /// </summary>
        体验版 = 1,
        /// <summary>
        /// 试用版
        /// </summary>
        试用版 = 2,
        /// <summary>
        /// 无限制用户
        /// </summary>
        无限制用户 = 3,
        /// <summary>
        /// 演示版账户
        /// </summary>
        演示版账户 = 4,
        /// <summary>
        /// 图书校对试用
        /// </summary>
        图书校对试用 = 5,
        /// <summary>
        /// 图书校对正式
        /// </summary>
        图书校对正式 = 6,
        /// <summary>
        /// 教育行业试用
        /// </summary>
        TrialEducationalIndustry = 7,
        /// <summary>
        /// 教育行业正式
        /// </summary>
        OfficialEducationalIndustry = 8
    }
}
