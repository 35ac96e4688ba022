namespace ElvaTo.Models.Services.Entities.Correction
{
    using System.Collections.Generic;
    using Definitions;
    using Newtonsoft.Json;

    /// <summary>
    /// 图片公式校对请求体
    /// </summary>
    public class PictureFormulaCorrectionRequestEntity
    {
        /// <summary>
        /// 交易ID
        /// </summary>
        public string transactionId { get; set; }

        /// <summary>
        /// `base64图片列表
        /// </summary>
        public List<PictureFormulaCorrectionItemEntity> listFormulaCheckItemReqDTO { get; set; }
    }

    /// <summary>
    /// 图片公式校对请求体
    /// </summary>
    public class PictureFormulaCorrectionItemEntity
    {
        /// <summary>
        /// 图片类型
        /// </summary>
        public ImageCorrectionType imageType { get; set; }

        /// <summary>
        /// base64图片
        /// </summary>
        public string base64Image { get; set; }

        /// <summary>
        /// 图片的hash
        /// </summary>
        public string hash { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        [JsonIgnore]
        public int StartPosition { get; set; }

        /// <summary>
        /// 结束位置
        /// </summary>
        [JsonIgnore] 
        public int EndPosition { get; set; }

        /// <summary>
        /// 图片来源
        /// </summary>
        [JsonIgnore]
        public FormulaImageCorrectionSources Source { get; set; }
    }
}
