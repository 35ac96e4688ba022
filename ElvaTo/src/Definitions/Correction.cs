/*
 * Defines the integer codes that classify a correction result: mistake types, sensitive-mention
 * types, confidence levels, detection methods, format-check abilities, actions and severities. All
 * are public const ints, so their values are compiled into code that reads them and a change here
 * needs callers to be rebuilt. The groups are independent and a number means something only within
 * its own group: 1 is TYPE_NGRAM, CONFIDENCE_HIGH, METHOD_NGRAM, ACTION_MARK and SEVERITY_HIGH at
 * once.
 */
namespace ElvaTo.Definitions
{
    /// <summary>
    /// 校对相关。
    /// </summary>
    public class Correction
    {
        #region 兼容旧版事件，2020年8月24日13:51:38将不再使用

        /// <summary>
        /// Type codes are not contiguous: no constant here takes 4, 10 to 19, 22 or 25 to 30, and
        /// 31 and 32 are declared between 9 and 20, so the set cannot be walked as a numeric range.
        /// </summary>
        public const int TYPE_UNKNOWN = 0;
        public const int TYPE_NGRAM = 1;
        public const int TYPE_DEDIDE = 2;//多字
        public const int TYPE_REPEAT = 3;
        public const int TYPE_IDIOM = 5;
        public const int TYPE_COMMON_KNOWLEDGE = 6;
        public const int TYPE_PROPER_NOUN = 7;
        public const int TYPE_MEDIA_ERROR = 8;
        public const int TYPE_COMMON = 9;
        public const int TYPE_SURPLUS_WORD = 31;
        public const int TYPE_LACK_WORD = 32;
        public const int TYPE_FLUENCY = 20;//通顺性/表达
        public const int TYPE_PUNCTUATION = 21;
        public const int TYPE_ENGLISH = 23;
        public const int TYPE_SETENCE_REPEAT = 24;


        #region 重要提及类型

        /// <summary>
        /// Sensitive-mention types run without gaps from 101 to 119, one code per kind.
        /// </summary>
        public const int TYPE_LEADER_NAME_SENSITIVE = 101;
        public const int TYPE_LEADER_TITLE_SENSITIVE = 102;
        public const int TYPE_LEADER_RANK_SENSITIVE = 103;
        public const int TYPE_LEADER_NEGATIVE_SENSITIVE = 104;
        public const int TYPE_SOVEREIGNTY_SENSITIVE = 105;
        public const int TYPE_CULT_SENSITIVE = 106;
        public const int TYPE_LAW_SENSITIVE = 107;
        public const int TYPE_AD_SENSITIVE = 108;
        public const int TYPE_CULTURE_SENSITIVE = 109;
        public const int TYPE_INTER_RELATIONS_SENSITIVE = 110;
        public const int TYPE_ABUSE_WORDS_SENSITIVE = 111;
        public const int TYPE_SEXY_SENSITIVE = 112;
        public const int TYPE_GAMBLE_SENSITIVE = 113;
        public const int TYPE_DRUG_SENSITIVE = 114;
        public const int TYPE_VIOLENCE_SENSITIVE = 115;
        public const int TYPE_LOST_OFFICIAL_SENSITIVE = 116;
        public const int TYPE_PRIVACY_SENSITIVE = 117;
        public const int TYPE_POLITICAL_SENSITIVE = 118;
        public const int TYPE_PHRASE_SENSITIVE = 119;

        #endregion

        /// <summary>
        /// Confidence runs from 1 for high to 3 for low, with 4 for custom; high, normal and low
        /// share their numbers with the SEVERITY constants below.
        /// </summary>
        public const int CONFIDENCE_HIGH = 1;
        public const int CONFIDENCE_NORMAL = 2;
        public const int CONFIDENCE_LOW = 3;
        public const int CONFIDENCE_CUSTOM = 4;

        public const int METHOD_UNKNOWN = 0;
        public const int METHOD_NGRAM = 1;
        public const int METHOD_IDIOM = 2;
        public const int METHOD_REPEAT = 3;
        public const int METHOD_DEDIDE = 4;
        public const int METHOD_BERT = 8;
        public const int METHOD_ENGLISH = 9;
        public const int METHOD_PUNCTUATION = 11;
        public const int METHOD_SUBORDINATION = 12;
        public const int METHOD_DATE = 13;
        public const int METHOD_OFFICIAL_DOC = 14;
        /// <summary>
        /// Rule-based methods use 1001 to 1017, with 1099 set apart for scripts; the other methods
        /// stay at 14 or below.
        /// </summary>
        public const int METHOD_RULE_REPLACE = 1001;
        public const int METHOD_RULE_REGEX = 1002;
        public const int METHOD_RULE_FORBID = 1003;
        public const int METHOD_RULE_PINYIN = 1004;
        public const int METHOD_RULE_LEADER_NAME = 1005;
        public const int METHOD_RULE_LEADER_RANK = 1006;
        public const int METHOD_RULE_LEADER_TITLE = 1007;
        /// <summary>
        /// METHOD_RULE_LEADER_TITLE2 and METHOD_RULE_LEADER_NEGATIVE both equal 1008, so a method
        /// code of 1008 cannot tell them apart and the two cannot be separate case labels in one
        /// switch.
        /// </summary>
        public const int METHOD_RULE_LEADER_TITLE2 = 1008;
        public const int METHOD_RULE_LEADER_NEGATIVE = 1008;
        public const int METHOD_RULE_SOVEREIGNTY = 1009;
        public const int METHOD_RULE_AD = 1010;
        public const int METHOD_RULE_LOST_OFFICIAL = 1011;
        public const int METHOD_RULE_PRIVACY = 1012;
        public const int METHOD_RULE_ADDRESS = 1013;
        public const int METHOD_RULE_LONG_WORD = 1014;
        public const int METHOD_RULE_QUOTE = 1015;
        public const int METHOD_RULE_SPECIAL_SYMBOL = 1016;
        public const int METHOD_RULE_PHRASE = 1017;
        public const int METHOD_RULE_SCRIPT = 1099;

        /// <summary>
        /// Format-check abilities take 3901 to 3905.
        /// </summary>
        public const int ABILITY_CHAPTER = 3901;
        public const int ABILITY_NUMBER = 3902;
        public const int ABILITY_NOTE = 3903;
        public const int ABILITY_REFERENCE = 3904;
        public const int ABILITY_FORMULA = 3905;

        /// <summary>
        /// ACTION_NONE is 0, the default of an int, so an action field that was never set reads as
        /// no action.
        /// </summary>
        public const int ACTION_NONE = 0;
        public const int ACTION_MARK = 1;
        public const int ACTION_REPLACE = 2;
        public const int ACTION_MERGE = 3;
        public const int ACTION_DELETE = 4;
        public const int SEVERITY_HIGH = 1;
        public const int SEVERITY_NORMAL = 2;
        public const int SEVERITY_LOW = 3;

        #endregion

    }
}
