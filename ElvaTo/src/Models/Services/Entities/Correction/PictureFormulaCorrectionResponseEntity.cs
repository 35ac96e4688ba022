namespace ElvaTo.Models.Services.Entities.Correction
{
    using System.Collections.Generic;
    using Definitions;

    /// <summary>
    /// 图片公式校对返回值
    /// </summary>
    public class PictureFormulaCorrectionResponseEntity : ApiResult
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public List<PictureFormulaCorrectionResponseEntityItem> data { get; set; }
    }

    /// <summary>
    /// 图片公式校对返回值
    /// </summary>
    public class PictureFormulaCorrectionResponseEntityItem
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public PictureFormulaCorrectionResponseEntityItemStandard resultData { get; set; }

        /// <summary>
        /// 图片类型
        /// </summary>
        public ImageCorrectionType imageType { get; set; }

        /// <summary>
        /// 查询类型：如果数据从哈希表读取，则名t为ImageAnalyzedType.Cached 如果是从api查询，则为其他值
        /// </summary>
        public ImageAnalyzedType sourceImageType { get; set; }

        /// <summary>
        /// 图片识别返回值，如果数据从哈希表读取，则为null
        /// </summary>
        public PictureFormulaCorrectionResponseEntityItemRecognition imageRecognition { get; set; }

        /// <summary>
        /// 图片hash
        /// </summary>
        public string hash { get; set; }
    }

    /// <summary>
    /// 图片识别返回值
    /// </summary>
    public class PictureFormulaCorrectionResponseEntityItemRecognition
    {
        /// <summary>
        /// 图片识别结果-分类，图片的概率
        /// </summary>
        public double score { get; set; }

        /// <summary>
        /// 图片识别结果-分类，文件名
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 图片识别结果-分类，分类Id
        /// </summary>
        public string clasId { get; set; }

        /// <summary>
        /// 图片识别结果-分类，分类名称
        /// </summary>
        public string labelName { get; set; }
    }

    /// <summary>
    /// 图片校对返回值
    /// </summary>
    public class PictureFormulaCorrectionResponseEntityItemStandard
    {
        /// <summary>
        /// 原文图片（result:notexists时，推荐与原文图片）
        /// </summary>
        public string base64Suggest { get; set; }

        /// <summary>
        /// 错误标准
        /// </summary>
        public string action { get; set; }

        /// <summary>
        /// 原文图片（result:exists时，推荐与原文图片）
        /// </summary>
        public string base64Word { get; set; }

        /// <summary>
        /// suggest, position, explanation and word describe the mistake found in the image.
        /// </summary>
        public string suggest { get; set; }

        public int position { get; set; }

        public string explanation { get; set; }

        public string word { get; set; }

        /// <summary>
        /// Result of the formula check.
        /// </summary>
        public FormulaAnalyzedResult status { get; set; }
    }

    /// <summary>
    /// 图片校对返回值
    /// </summary>
    public class PictureFormulaCorrectionResponseEntityItemStandardAction
    {
        /// <summary>
        /// Name and id of an action.
        /// </summary>
        public string name { get; set; }

        public int id { get; set; }
    }
}
