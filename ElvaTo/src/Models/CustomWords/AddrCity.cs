namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 城市实体
    /// </summary>
    public class AddrCity
    {
        /// <summary>
        /// 领导姓名
        /// </summary>
        public string leader_name { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string province_name { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string city_name { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string county_name { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        public string town_name { get; set; }

        /// <summary>
        /// 村
        /// </summary>
        public string village_name { get; set; }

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
