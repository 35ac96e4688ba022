/*
 * Request body for reporting how a user handled a mistake. SetSourceType derives sourceType from
 * api_from, so it must be called after api_from is set and before sourceType is read.
 */
namespace ElvaTo.Models.Services.Entities.Correction
{
    /// <summary>
    /// 上报对象
    /// </summary>
    public class MistakeIgnoreReportRequestEntity
    {
        /// <summary>
        /// 与伪原创对象
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// 5.9新增：处理类型，1永久忽略，2永久拒绝,3永久不拒绝
        /// </summary>
        public string userHandleStatus { get; set; }

        /// <summary>
        /// 来源 取 忽略来源+10 1:错词;2:标点;3:敏感;4:违禁词;5:拼写错词 16:两会，17:会议公文
        /// </summary>
        public int sourceType { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public string api_from { get; set; }

        /// <summary>
        /// Maps api_from "5" to 10, "16" to 16, "10" to 17 and "15" to 27. Any other value,
        /// including null, leaves sourceType unchanged, which is 0 on a fresh instance.
        /// </summary>
        public void SetSourceType()
        {
            switch (api_from)
            {
                case "5":
                    sourceType = 10;
                    break;
                case "16":
                    sourceType = 16;
                    break;
                case "10":
                    sourceType = 17;
                    break;
                case "15":
                    sourceType = 27;
                    break;
            }
        }
    }
}
