namespace ElvaTo.Definitions
{
    /// <summary>
    /// 勾选逻辑层级
    /// </summary>
    public enum MistakeModifyLevels
    {
        /// <summary>
        /// 错误类型
        /// </summary>
        MistakeType,
        /// <summary>
        /// 错误等级
        /// </summary>
        MistakeLevel,
        /// <summary>
        /// 错误项目
        /// </summary>
        MistakeItem
    }

    /// <summary>
    /// 每一种错误类型对应的【enable_ability_id】
    /// </summary>
    public enum CorrectAbilities
    {
        // ABILITY_8 = 错别字检查
        ABILITY_8 = 8,

        // ABILITY_12 = 精准度检查
        ABILITY_12 = 12,

        // ABILITY_19 = 数字使用检查
        ABILITY_19 = 19,

        // ABILITY_20 = 标点符号检查
        ABILITY_20 = 20,

        // ABILITY_21 = 英文字母检查
        ABILITY_21 = 21,

        // ABILITY_22 = 民族规范检查
        ABILITY_22 = 22,

        // ABILITY_23 = 限制词使用
        ABILITY_23 = 23,

        // ABILITY_26 = 长定语检查
        ABILITY_26 = 26,

        // ABILITY_27 = 长难句检查
        ABILITY_27 = 27,

        // ABILITY_101 = 完整性检查(准确性)
        ABILITY_101 = 101,

        // ABILITY_102 = 逻辑矛盾检查(准确性)
        ABILITY_102 = 102,

        // ABILITY_240 = 数据检查
        ABILITY_240 = 240,

        // ABILITY_601 = 图文一致性检查
        ABILITY_601 = 601,

        // ABILITY_1011 = 重复度检查(完整性)
        ABILITY_1011 = 1011,

        // ABILITY_1042 = 灵活性和匹配性不足
        ABILITY_1042 = 1042,

        // ABILITY_1043 = 条理性检查
        ABILITY_1043 = 1043,

        // ABILITY_1044 = 完整性检查(完整性)
        ABILITY_1044 = 1044,

        // ABILITY_REPEAT_ABOVE_50 = 重复度检查(一致性)
        ABILITY_REPEAT_ABOVE_50 = 3803,

        // ABILITY_ADJ_ADV_CHECK = 形容词副词检查
        ABILITY_ADJ_ADV_CHECK = 3004,

        // ABILITY_FORMULA_CHECK = 公式检查
        ABILITY_FORMULA_CHECK = 9427,

        // ABILITY_CHART_CHECK = 图表检查
        ABILITY_CHART_CHECK = 39001,

        // ABILITY_LITERATURE_CHECK = 文献检查
        ABILITY_LITERATURE_CHECK = 39101,

        // ABILITY_CHAPTER_CHECK = 大章节检查
        ABILITY_CHAPTER_CHECK = 39201,

        // ABILITY_PICTURE_CHECK = 图片检查
        ABILITY_PICTURE_CHECK = 9434,
    }
}
