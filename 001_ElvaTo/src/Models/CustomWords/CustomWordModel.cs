namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 自定义解释
    /// </summary>
    public class CustomWordModel
    {
    }
}
