/*
 * Holds the add-in's shared literals: Chinese interface captions and status messages,
 * mistake-category labels, regular expressions for Word EQ phonetic field codes, brace-delimited
 * marker templates for string.Format, and data file names. Every member except PhoneticTraits is a
 * const, so its value is copied into calling code at compile time and a change here takes effect
 * only where callers are rebuilt. No member depends on another, and there is no shared state or
 * call order to respect.
 */
using ElvaTo.Definitions;

namespace ElvaTo.Definitions
{
    public static class AppConstants
    {

        public const string CertPassword = "<cert-password>";
        public const string CertStoragePath = "";
        public const string PrivacyUrl = "https://www.ralnolin.com/private";
        public const Environments CurrentEnviroment = Environments.Beta;



        #region ENGLISH
        /// <summary>
        /// The ideographic enumeration comma, which separates items in a Chinese list.
        /// </summary>
        public const string PauseMark = "、";
        public const string CorrectionFlowTitle = "开始校对";
        public const string UpgradeBranchOfficalTitle = "通用版本";
        public const string UpgradeBranchPublishmentTitle = "出版行业版本";
        public const string StartCorrectionViewOutOfEquity = "当前账号权益不足";
        public const string NoResultButtonTitle = "关闭窗口";
        public const string CorrectDoneButtonTitle = "开始修改文档";
        public const string PolishFlowTitle = "AI润色";
        public const string CorrectionTypesSelectorTitle = "错误类型";
        public const string SwitchIndustriesTitle = "版本切换";
        public const string CorrectionTypesAllCheckboxTitle = "全选所有错误类型";
        /// <summary>
        /// Message text only: the 15 to 999 range it states is not checked anywhere in this class.
        /// </summary>
        public const string CorrectionTypesCustomDuplicateErrorMessage = "自定义字符数请在15～999之间";
        public const string CorrectionTypesContainerAllCheckBoxTitle = "全选";
        public const string CorrectionTypesSubdivisionTitle = "专项设置";
        public const int CorrectionTypesSubdivisionUniqueId = -999;
        public const string SaveHistoryFlowTitle = "保存历史结果";

        /// <summary>
        /// 章节
        /// </summary>
        public const string MotherFuckChapterError = "章节归属错误";

        public const string PublishingIndustryChapterTypeString = "章节";
        public const string PublishingIndustryPictureTypeString = "图";
        public const string PublishingIndustryFormulaTypeString = "公式";
        public const string PublishingIndustryChartTypeString = "表";
        public const string PublishingIndustryFootnoteTypeString = "脚注";
        public const string PublishingIndustryEndnoteTypeString = "尾注";
        public const string CorrectionTypePublishmentWrongly = "文字差错";
        public const string CorrectionTypePublishmentComma = "符号差错";
        public const string CorrectionTypePublishmentFormat = "格式差错";
        public const string CorrectionTypePublishmentContent = "内容导向风险";
        public const string CorrectionTypePublishmentKnowlage = "知识差错";
        public const string CorrectionTypePublishmentAdvice = "提示建议";
        public const string ProofTaskCorrectionMistakeItemIgnoreTitle = "误报";
        public const string ProofTaskCorrectionMistakeItemRevokeIgnoreTitle = "撤销误报";
        public const string ProofTaskCorrectionMistakeItemReplaceTitle = "接受";
        public const string ProofTaskCorrectionMistakeItemRevokeReplaceTitle = "撤销接受";
        public const string ProofTaskCorrectionMistakeItemDeleteTitle = "删除";
        public const string ProofTaskCorrectionMistakeItemRevokeDeleteTitle = "撤销删除";
        public const string PublishingIndustryLiteratureTypeString = "参考文献";
        public const string ExportMistakesExcelSuffix = "_校对通勘误表_";

        public const string TaskPanelMessageLoading = "校对中，请稍候……";

        public const string MistakeCategoryTypesAll = "所有错误";
        public const string PolishCategoryTypesAll = "全部结果";
        public const string MistakeCategoryTypesHigh = "严重错误";
        public const string MistakeCategoryTypesNormal = "一般错误";
        public const string MistakeCategoryTypesLow = "疑似错误";
        public const string MistakeCategoryTypesCustom = "自定义词";
        public const string MistakeCategoryTypesRisk = "风险提示";
        public const string MistakeCategoryTypesCorrected = "修改记录";
        public const string MistakeCategoryTypesUnknown = "未知错误";
        public const string TaskPanelMessageSelectedMistakeTypesIsNull = "未选择错误类型";
        public const string TaskPanelMessageAllSelectedMistakeTypesNoData = "所选错误类型下暂无错误";
        public const string TaskPanelMessageSelectedMistakeLevelNoData = "所选错误级别暂无错误";
        public const string TaskPanelMessageSourceMistakeNoData = "暂无错误";
        public const string TaskPanelMessageFormulaNoData = "暂未检出有效公式";
        public const string TaskPanelMessageNoAbility = "暂未勾选当前错误类型";
        public const string TaskPanelMessageMistakeRecordsNoData = "暂无修改记录";
        public const string TaskPanelMessageCorrectionError = "校对失败";
        
        /// <summary>
        /// "TOC" is a substring of "PAGEREF _TOC", so a plain Contains test with WordTocSingleMark
        /// also matches every text that contains WordTocLineMark; test the longer mark first where
        /// the two must be told apart.
        /// </summary>
        public const string WordTocLineMark = "PAGEREF _TOC";
        public const string WordTocSingleMark = "TOC";
        
        public const string PhoneticFieldCodeRegex = @"EQ .*?\\o(?:\s?\\a[drl]{1})?\((?:.*)?\((.*)\),(.*)\)";
        public const string PhoneticFieldCodeInArticleRegex = @"\n\s?EQ .*?\\o(?:\s?\\a[drl]{1})?\((?:.*)?\((.*)\),(.*)\)\u0015";
        public const string PhoneticFieldCodeSearchRegex = @"\n\s?EQ .*?\\o(?:\s?\\a[drl]{1})?\((?:.*)?\(\1\),\2\)\u0015";
        /// <summary>
        /// \1 forces the text after the comma to repeat group 1 exactly, so only fields whose
        /// overlay text equals their base text match.
        /// </summary>
        public const string PhoneticFieldCodeSearchTextRegex = @"\n\s?EQ .*?\\o(?:\s?\\a[drl]{1})?\((?:.*)?\((.*)\),\1\)\u0015";
        public const string PhoneticFieldCodeSearchPhoneticRegex = @"\n\s?EQ .*?\\o(?:\s?\\a[drl]{1})?\((?:.*)?\((\1)\),(.*)\)\u0015";
        /// <summary>
        /// 29 tone-marked vowels: five forms each for a, e, i, o and u (macron, acute, breve,
        /// caron, grave) and four for ü. Being a public static array rather than a const, it is one
        /// shared instance whose elements any caller can overwrite for every later reader.
        /// </summary>
        public static char[] PhoneticTraits = new char[] { 'ā', 'á', 'ă', 'ǎ', 'à', 'ē', 'é', 'ĕ', 'ě', 'è', 'ī', 'í', 'ĭ', 'ǐ', 'ì', 'ō', 'ó', 'ŏ', 'ǒ', 'ò', 'ū', 'ú', 'ŭ', 'ǔ', 'ù', 'ǖ', 'ǘ', 'ǚ', 'ǜ' };

        /// <summary>
        /// These are string.Format templates: each doubled brace becomes one literal brace, so
        /// string.Format(FormatterNoCollision, "x") yields {NoCollision|x}. Templates without
        /// placeholders, such as FormatterPageStart, give the single-brace marker {Page} only after
        /// passing through string.Format; used raw they keep both braces.
        /// </summary>
        public const string FormatterNoCollision = "{{NoCollision|{0}}}";
        /// <summary>
        /// Takes four arguments joined by commas: a, b, c, d gives {Chapter|a,b,c,d}.
        /// </summary>
        public const string FormatterChapter = "{{Chapter|{0},{1},{2},{3}}}";
        public const string FormatterPageStart = "{{Page}}";
        public const string FormatterPageEnd = "{{/Page}}";
        public const string FormatterFootnotesStart = "{{Footnotes}}";
        public const string FormatterFootnotesEnd = "{{/Footnotes}}";
        /// <summary>
        /// The two arguments are split by &amp;&amp;, so string.Format(FormatterFootnote, "1",
        /// "note") gives {Footnote|1&amp;&amp;note}; FormatterEndnote has the same shape.
        /// </summary>
        public const string FormatterFootnote = "{{Footnote|{0}&&{1}}}";
        public const string FormatterHeader = "{{Header|{0}}}";
        public const string FormatterFooter = "{{Footer|{0}}}";
        public const string FormatterEndnoteStart = "{{Endnotes}}";
        public const string FormatterEndnoteEnd = "{{/Endnotes}}";
        public const string FormatterEndnote = "{{Endnote|{0}&&{1}}}";
        /// <summary>
        /// Joins its two arguments with nothing between them.
        /// </summary>
        public const string FormatterPhonetic = "{0}{1}";
        public const string PublishingIndustryCorrectionTitleText = "格式检测";
        public const string StandardCorrectionTitleText = "文本检测";
        public const string AIPolishCorrectionTitleText = "AI润色";
        public const string SpeechesCorrectionTitleText = "重要提及";
        public const string SemanticDuplicateCorrectionTitleText = "上下文查重";
        public const string PublishingIndustryChapterCorrectionTitleText = "章节";
        public const string PublishingIndustryFormulaCorrectionTitleText = "公式";
        public const string PublishingIndustryPictureCorrectionTitleText = "图片";
        public const string PublishingIndustryLiteratureCorrectionTitleText = "文献";
        public const string PublishingIndustryNoteCorrectionTitleText = "注释";
        public const string PublishingIndustryChartCorrectionTitleText = "序号";

        public const string WordFormulaOriginSuffixText = "Origin";
        public const string WordFormulaCorrectedSuffixText = "Corrected";

        /// <summary>
        /// A regular string, so \\ is one backslash and the value is the relative path
        /// Word\Formula.
        /// </summary>
        public const string WordFormulaStorageBasePath = "Word\\Formula";

        #region 功能界面按钮交互

        /// <summary>
        /// 批量忽略
        /// </summary>
        public const string IgnoreAllText = "批量忽略";
        public const string RevocateIgnoreAllText = "批量撤销";
        public const string IngnoreText = "忽略";
        public const string ReplaceText = "替换";
        public const string RevocateText = "撤销";

        #endregion;


        #region APP文件夹

        /// <summary>
        /// Verbatim strings holding bare file names with no folder part.
        /// </summary>
        public const string DictionaryArticleFilename = @"article.txt";
        public const string DictionaryFormatFilename = @"format.txt";
        public const string DictionaryUploadFilename = @"upload.txt";
        public const string DictionaryPhoneticFilename = @"phonetic.txt";
        public const string CorrectionFilename = @"correction.json";

        #endregion;
        #endregion;

    }


}
