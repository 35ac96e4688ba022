using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElvaTo.Models;
using ElvaTo.Models.Corrections;
using ElvaTo.Models.Corrections.CorrectionMistakes;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 高亮讲话稿操作接口
    /// </summary>
    public interface ICorrectionMistakeSpeechActor
    {
        #region ==讲话稿操作==

        /// <summary>
        /// 高亮讲话稿
        /// </summary>
        bool IsSpeechData { get; set; }

        /// <summary>
        /// 讲话稿数据
        /// </summary>
        SpeechDataV1Entity SpeechData { get; set; }

        /// <summary>
        /// 修改内容
        /// </summary>
        List<ModifiedHighlightEntity> ContentList { get; set; }

        /// <summary>
        /// 设置讲话稿
        /// </summary>
        /// <param name="word">错误文字</param>
        /// <param name="suggest">建议文字</param>
        void SetSpeechData(SpeechDataV1Entity speechData, string word, string suggest);
        /// <summary>
        /// 分割讲话稿
        /// </summary>
        void SplitSpeechContent();

        /// <summary>
        /// 添加讲话稿内容
        /// </summary>
        void AddSpeechContent(string content, CorrectionMistakeModifiedCategories category = CorrectionMistakeModifiedCategories.Normal);
        #endregion
    }
}
