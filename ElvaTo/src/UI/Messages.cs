using System.Windows.Controls;

namespace ElvaTo.UI
{
    /// <summary>
    /// 所有界面显示的信息
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// 错误类型未选择
        /// </summary>
        public static string SelectedMistakeTypesIsNull = "未选择错误类型";

        /// <summary>
        /// 所选错误类型无错误
        /// </summary>
        public static string AllSelectedMistakeTypesNoData = "所选错误类型下暂无错误";

        /// <summary>
        /// 所选错误等级无错误
        /// </summary>
        public static string SelectedMistakeLevelNoData = "所选错误级别暂无错误";

        /// <summary>
        /// 暂无错误
        /// </summary>
        public static string SourceMistakeNoData = "暂无错误";

        /// <summary>
        /// 错误列表为空
        /// </summary>
        public static string MistakeRecordsNoData = "错误列表为空";

    }
}
