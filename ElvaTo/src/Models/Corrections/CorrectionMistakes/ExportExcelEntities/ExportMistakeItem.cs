namespace ElvaTo.Models.Corrections.CorrectionMistakes.ExportExcelEntities
{
    /// <summary>
    /// One exported mistake row. Lower-case names are kept as they stand, so serialized field names
    /// match the expected export structure.
    /// </summary>
    public class ExportMistakeItem
    {
        /// <summary>
        /// Word的HTML内容，默认为空string
        /// </summary>
        public string wordHtml { get; set; }

        /// <summary>
        /// Word的Word内容，多个同类型标签合并为一个，不同类型的标签分割多个Word，否则为空一个Word。
        /// </summary>
        public string word { get; set; }

        /// <summary>
        /// Word上下文内容，默认为空string
        /// </summary>
        public string context { get; set; }

        /// <summary>
        /// 上下文内容ContextHtml的原始分析数据，暂时不需要
        /// </summary>
        public ContextInfo contextInfo { get; set; }

        /// <summary>
        /// 处理状态，1=未处理、0=已处理
        /// </summary>
        public int handle_status { get; set; }

        /// <summary>
        /// 错误等级，1=错误（Word颜色等于错误色，红色值的Word内容)、2=警告(Word颜色等于警告色，粉色值的Word内容)
        /// </summary>
        public int um_error_level { get; set; }

        /// <summary>
        /// 错误类型CommProDto
        /// </summary>
        public CommProDto type { get; set; }

        /// <summary>
        /// 首个Word标签的标签位置
        /// </summary>
        public int position { get; set; }

        /// <summary>
        /// 所属页码
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// suggest，传空字符，模拟原有导出的数据结构
        /// </summary>
        public string[] suggest { get; set; }
    }
}
