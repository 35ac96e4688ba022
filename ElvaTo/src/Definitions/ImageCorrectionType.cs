namespace ElvaTo.Definitions
{
    /// <summary>
    /// 校对图片类型，数值由服务端定义
    /// </summary>
    public enum ImageCorrectionType
    {
    }
}
