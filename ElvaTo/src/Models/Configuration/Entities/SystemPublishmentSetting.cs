/*
 * Publishing group with one item, the update branch. It defaults to the Offical name of
 * UpgradeBranches and is edited as a select list whose options come from
 * Converter.EnumToStringArray.
 */
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 发布设置
    /// </summary>
    public class SystemPublishmentSetting : SettingBase
    {
        private string alias = "发布设置";
        private bool isShow = true;
        [XmlAttribute("Alias")]
        public override string Alias { get => alias; set => alias = value; }
        [XmlAttribute("IsShow")]
        public override bool IsShow { get => isShow; set => isShow = value; }

        /// <summary>
        /// 登录时按账号的行业切换
        /// </summary>
        private ItemBase updateBranch = new ItemBase()
        {
            Alias = "更新分支",
            IsShow = true,
            NodeType = OptionNodeType.Select,
            ValueType = ValueTypes.Enum,
            Values = UpgradeBranches.Offical.ToString(),
            Options = Converter.EnumToStringArray(UpgradeBranches.Offical),
            Quote = "",
            Sort = 1
        };

        /// <summary>
        /// Values keeps the branch as enum name text such as "Offical", not as its number.
        /// </summary>
        [XmlElement("UpdateBranch")]
        public ItemBase UpdateBranch { get => updateBranch; set => updateBranch = value; }
    }
}
