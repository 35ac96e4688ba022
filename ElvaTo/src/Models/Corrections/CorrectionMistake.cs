/*
 * One flagged error shown to the user, with its span, suggestions, category and handling state.
 * Alongside the plain fields it implements four actor interfaces, each filled through its own
 * setter: SetExplanation, SetSpeechData, SetLianghui and SetIsPremium. SetSpeechData also splits
 * the speech text into highlighted segments held in ContentList.
 */
using System.Collections.Generic;
using System.Linq;
using ElvaTo.Definitions;
using ElvaTo.Interfaces.Corrections;
using ElvaTo.Models.Corrections.CorrectionMistakes;
using ElvaTo.Models.Corrections.CorrectionMistakes.ExportExcelEntities;

namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// 校对错误项
    /// </summary>
    public class CorrectionMistake : ICorrectionMistakeExplanationActor, ICorrectionMistakeSpeechActor, ICorrectionMistakeLianghuiActor, ICorrectionMistakePremiumActor
    {
        public int PositionStart { get; set; }
        public int PositionEnd { get; set; }
        public string Word { get; set; }
        public string WordHtml { get; set; }
        public string Context { get; set; }
        public CommProDto Type { get; set; }
        public MistakeCategoryTypes Confidence { get; set; }
        public List<CorrectionMistakeSuggestion> Suggestions { get; set; } = new List<CorrectionMistakeSuggestion>();
        public string Extends { get; set; }
        public int Action { get; set; }
        /// <summary>
        /// 服务端返回的原始json，上报忽略时发送
        /// </summary>
        public string OriginJson { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public int RefCount { get; set; }
        public ContextInfo ContextInfo { get; set; }
        public string ImportantWord { get; set; }
        public QuadalorStandardSwitcher IgnoreType { get; set; }
        public bool IsCorrect { get; set; }
        public MistakeCorrectTypes CorrectType { get; set; }
        /// <summary>
        /// 付费占位项为false
        /// </summary>
        public bool IsShow { get; set; } = true;

        #region ==解释操作==
        public string Explanation { get; set; }

        /// <summary>
        /// 服务端没有解释时取错误类型的描述
        /// </summary>
        public void SetExplanation(string explaination, CommProDto method, CommProDto type, CommProDto checkModule)
        {
            // An empty or null server explanation falls back to the type's desc, and the result is
            // null when type is null as well.
            Explanation = string.IsNullOrEmpty(explaination) ? type?.desc : explaination;
        }
        #endregion

        #region ==讲话稿操作==
        /// <summary>
        /// Kept from SetSpeechData so that SplitSpeechContent can run again with the same word and
        /// suggestion.
        /// </summary>
        private string speechWord;
        private string speechSuggest;

        public bool IsSpeechData { get; set; }
        public SpeechDataV1Entity SpeechData { get; set; }
        public List<ModifiedHighlightEntity> ContentList { get; set; } = new List<ModifiedHighlightEntity>();

        public void SetSpeechData(SpeechDataV1Entity speechData, string word, string suggest)
        {
            SpeechData = speechData;
            speechWord = word;
            speechSuggest = suggest;
            // Speech mode needs non-empty content; without it no split runs and ContentList keeps
            // what it held.
            IsSpeechData = !string.IsNullOrEmpty(speechData?.content);
            if (IsSpeechData)
            {
                SplitSpeechContent();
            }
        }

        /// <summary>
        /// 在错误文字处切分讲话稿：前后文为Normal，错误文字为Removed，建议为Additional
        /// </summary>
        public void SplitSpeechContent()
        {
            // Rebuilt on every call, so repeating the split never adds duplicates; SpeechData must
            // be non-null here. Example: content "ABCD", word "BC" and suggestion "X" give Normal
            // "A", Removed "BC", Additional "X", Normal "D".
            ContentList = new List<ModifiedHighlightEntity>();
            var content = SpeechData.content;
            // Only the first occurrence is split, found by IndexOf's culture-sensitive comparison.
            // An empty word or no match leaves the whole text as one Normal segment.
            var index = string.IsNullOrEmpty(speechWord) ? -1 : content.IndexOf(speechWord);
            if (index < 0)
            {
                AddSpeechContent(content);
                return;
            }
            // Empty pieces, such as the prefix when the word starts the text, are dropped by
            // AddSpeechContent.
            AddSpeechContent(content.Substring(0, index));
            AddSpeechContent(speechWord, CorrectionMistakeModifiedCategories.Removed);
            AddSpeechContent(speechSuggest, CorrectionMistakeModifiedCategories.Additional);
            AddSpeechContent(content.Substring(index + speechWord.Length));
        }

        public void AddSpeechContent(string content, CorrectionMistakeModifiedCategories category = CorrectionMistakeModifiedCategories.Normal)
        {
            if (!string.IsNullOrEmpty(content))
            {
                ContentList.Add(new ModifiedHighlightEntity { Category = category, Content = content });
            }
        }
        #endregion

        #region ==两会操作==
        public bool IsLianghui { get; set; }

        public void SetLianghui(string[] tags)
        {
            // Needs an exact "两会" element in the array; a tag that only contains it does not
            // count, and null tags give false.
            IsLianghui = tags != null && tags.Contains("两会");
        }
        #endregion

        #region ==付费提示操作==
        public bool IsPremium { get; set; }
        public int TotalCount { get; set; }

        public void SetIsPremium(int count)
        {
            // TotalCount is stored as given; a count of zero or less marks the item as not
            // premium.
            TotalCount = count;
            IsPremium = count > 0;
        }
        #endregion
    }
}
