namespace ElvaTo.Definitions
{
    /// <summary>
    /// 客户端来源
    /// </summary>
    public enum ClientSources
    {
        /// <summary>
        /// Word插件
        /// </summary>
        QuadalorWord = 10
    }
}
