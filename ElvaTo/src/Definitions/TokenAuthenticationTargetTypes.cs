namespace ElvaTo.Definitions
{
    /// <summary>
    /// Token认证后跳转的页面类型，数值为服务端的href_type
    /// </summary>
    public enum TokenAuthenticationTargetTypes
    {
    }
}
