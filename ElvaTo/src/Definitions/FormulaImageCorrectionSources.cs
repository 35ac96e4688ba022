namespace ElvaTo.Definitions
{
    /// <summary>
    /// 公式图片来源
    /// </summary>
    public enum FormulaImageCorrectionSources
    {
    }
}
