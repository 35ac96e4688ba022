namespace ElvaTo.Models.CustomWords
{
    using System.Collections.Generic;

    /// <summary>
    /// 自定义词列表结果
    /// </summary>
    public class CustomWordListResult : ApiResult
    {
        public CustomWordListData data { get; set; }
    }

    /// <summary>
    /// total counts the words found; list holds them.
    /// </summary>
    public class CustomWordListData
    {
        public int total { get; set; }
        public List<CustomWordModel> list { get; set; }
    }
}
