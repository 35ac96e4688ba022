namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 中心实体
    /// </summary>
    public class AddrCenter
    {
        /// <summary>
        /// 领导姓名
        /// </summary>
        public string leader_name { get; set; }

        /// <summary>
        /// 机构一
        /// </summary>
        public string mechanism_one { get; set; }

        /// <summary>
        /// 机构二
        /// </summary>
        public string mechanism_two { get; set; }

        /// <summary>
        /// 机构三
        /// </summary>
        public string mechanism_three { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        public string duty_name { get; set; }
    }
}
