namespace ElvaTo.Definitions
{
    /// <summary>
    /// 自定义词类型，数值为服务端的word_type
    /// </summary>
    public enum CustomizeWordTypes
    {
    }
}
