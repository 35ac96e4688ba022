namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 自定义解释分类
    /// </summary>
    public class CustomWordTypeModel
    {
    }
}
