namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 自定义词列表结果
    /// </summary>
    public class CustomWordListResult : ApiResult
    {
    }
}
