/*
 * System-wide settings section read and written by XmlSerializer. Alias and IsShow map to XML
 * attributes, and each setting is its own XmlElement holding an ItemBase. Each ItemBase is created
 * with defaults for its alias, node type (Text, Select or Switcher), value, and where given a
 * ValueType, a Quote note and a sort order. Because XmlSerializer builds the object through the
 * parameterless constructor before filling it, an element missing from the XML keeps these
 * defaults. Values are given as strings even when ValueType says Boolean or Enum, so readers must
 * convert them.
 */
using ElvaTo.Models.CustomWords;
using System.Collections.Generic;
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSetting : SettingBase
    {
        /// <summary>
        /// Default for Alias, replaced by the XML Alias attribute when the file has one.
        /// </summary>
        private string alias = "系统设置";
        private bool isShow = true;
        [XmlAttribute("Alias")]
        public override string Alias { get => alias; set => alias = value; }
        [XmlAttribute("IsShow")]
        public override bool IsShow { get => isShow; set => isShow = value; }

        /// <summary>
        /// The three sub-sections are created up front, so they are non-null after construction
        /// unless deserialization or a setter assigns null.
        /// </summary>
        private SystemNetworkSetting network = new SystemNetworkSetting();
        private SystemPublishmentSetting publishment = new SystemPublishmentSetting();
        private SystemFeatureSetting feature = new SystemFeatureSetting();
        /// <summary>
        /// Unlike the other members, this list has no initializer, so it stays null until it is
        /// assigned or read from a CustomWordTypes array in the XML.
        /// </summary>
        private List<CustomWordTypeModel> customWordTypes;

        [XmlElement("Network")]
        public SystemNetworkSetting Network { get => network; set => network = value; }

        [XmlElement("Publishment")]
        public SystemPublishmentSetting Publishment { get => publishment; set => publishment = value; }

        [XmlElement("Feature")]
        public SystemFeatureSetting Feature { get => feature; set => feature = value; }

        #region 链上可修改项
        /// <summary>
        /// Sort is 0 for the items from here through MediumLine and 1 from AddinFor onward.
        /// </summary>
        private ItemBase companyAbbr = new ItemBase()
        {
            Alias = "公司缩写",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            Values = "Quadalor",
            Sort = 0
        };

        [XmlElement("CompanyAbbr")]
        public ItemBase CompanyAbbr
        {
            get => companyAbbr;
            set => companyAbbr = value;
        }

        private ItemBase companyChinese = new ItemBase()
        {
            Alias = "公司中文全称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            Values = "示例软件有限公司",
            Sort = 0
        };

        [XmlElement("CompanyChinese")]
        public ItemBase CompanyChinese
        {
            get => companyChinese;
            set => companyChinese = value;
        }

        /// <summary>
        /// Starts with the same value as CompanyEnglish, but the two are separate objects, so
        /// editing one leaves the other unchanged.
        /// </summary>
        private ItemBase oldCompanyEnglish = new ItemBase()
        {
            Alias = "公司曾用英文全称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            Values = "Example Software",
            Sort = 0
        };

        [XmlElement("OldCompanyEnglish")]
        public ItemBase OldCompanyEnglish
        {
            get => oldCompanyEnglish;
            set => oldCompanyEnglish = value;
        }

        private ItemBase companyEnglish = new ItemBase()
        {
            Alias = "公司英文全称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            Values = "Example Software",
            Sort = 0
        };

        [XmlElement("CompanyEnglish")]
        public ItemBase CompanyEnglish
        {
            get => companyEnglish;
            set => companyEnglish = value;
        }

        private ItemBase companyHomePage = new ItemBase()
        {
            Alias = "公司主页",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            Values = "",
            Sort = 0
        };

        [XmlElement("CompanyHomePage")]
        public ItemBase CompanyHomePage
        {
            get => companyHomePage;
            set => companyHomePage = value;
        }

        /// <summary>
        /// From here on, items set ValueType String. Quote holds a note string, which is empty for
        /// some items.
        /// </summary>
        private ItemBase productName = new ItemBase()
        {
            Alias = "插件名称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Values = "",
            Quote = "菜单栏显示的插件名称",
            Sort = 0
        };

        [XmlElement("ProductName")]
        public ItemBase ProductName
        {
            get => productName;
            set => productName = value;
        }

        private ItemBase resultTitle = new ItemBase()
        {
            Alias = "结果框标题",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Values = "",
            Sort = 0
        };

        [XmlElement("ResultTitle")]
        public ItemBase ResultTitle
        {
            get => resultTitle;
            set => resultTitle = value;
        }

        private ItemBase productEnglish = new ItemBase()
        {
            Alias = "OEM名称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Quote = "中文首字母缩写,例如JDT",
            Values = "",
            Sort = 0
        };

        [XmlElement("ProductEnglish")]
        public ItemBase ProductEnglish
        {
            get => productEnglish;
            set => productEnglish = value;
        }

        private ItemBase addinName = new ItemBase()
        {
            Alias = "插件库名称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Quote = "插件库名称需与线上保持一致",
            Values = "",
            Sort = 0
        };

        [XmlElement("AddinName")]
        public ItemBase AddinName
        {
            get => addinName;
            set => addinName = value;
        }

        private ItemBase packageName = new ItemBase()
        {
            Alias = "包名称",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Quote = "",
            Values = "",
            Sort = 0
        };

        [XmlElement("PackageName")]
        public ItemBase PackageName
        {
            get => packageName;
            set => packageName = value;
        }

        /// <summary>
        /// Select item. Values holds the same enum member name that is passed to Converter, and
        /// Options is the string array Converter builds. Converter.EnumToStringArray is called with
        /// an enum value here and with a Type for CorrectIndustry.
        /// </summary>
        private ItemBase bizLine = new ItemBase()
        {
            Alias = "业务线",
            IsShow = true,
            NodeType = OptionNodeType.Select,
            Values = "Quadalor",
            ValueType = ValueTypes.Enum,
            Quote = "用于确定登录等功能及样式",
            Options = Converter.EnumToStringArray(BizLines.Quadalor),
            Sort = 0
        };

        [XmlElement("BizLine")]
        public ItemBase BizLine
        {
            get => bizLine;
            set => bizLine = value;
        }

        /// <summary>
        /// Same pattern as BizLine: the default name in Values and the options both come from
        /// MediumLines.
        /// </summary>
        private ItemBase mediumLine = new ItemBase()
        {
            Alias = "介质",
            IsShow = true,
            NodeType = OptionNodeType.Select,
            Values = "Online",
            ValueType = ValueTypes.Enum,
            Options = Converter.EnumToStringArray(MediumLines.Online),
            Quote = "用于确定生成产品的介质",
            Sort = 0
        };

        [XmlElement("MediumLine")]
        public ItemBase MediumLine
        {
            get => mediumLine;
            set => mediumLine = value;
        }

        /// <summary>
        /// Options is a fixed string list rather than one built from an enum. The default is All,
        /// and no ValueType is set.
        /// </summary>
        private ItemBase addinFor = new ItemBase()
        {
            Alias = "宿主程序",
            NodeType = OptionNodeType.Select,
            IsShow = true,
            Values = "All",
            Options = new string[] { "Word", "PowerPoint", "Excel", "All" },
            Sort = 1
        };

        [XmlElement("AddinFor")]
        public ItemBase AddinFor
        {
            get => addinFor;
            set => addinFor = value;
        }

        /// <summary>
        /// Version and ApplicationIdentity are hidden through IsShow false, but they are still
        /// public elements and get serialized like the rest.
        /// </summary>
        private ItemBase version = new ItemBase()
        {
            Alias = "配置版本",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "1.0.0.0",
            Quote = "",
            Sort = 1
        };

        [XmlElement("Version")]
        public ItemBase Version { get => version; set => version = value; }

        private ItemBase applicationIdentity = new ItemBase()
        {
            Alias = "应用Id",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            Quote = "",
            Sort = 1
        };

        [XmlElement("ApplicationIdentity")]
        public ItemBase ApplicationIdentity { get => applicationIdentity; set => applicationIdentity = value; }

        /// <summary>
        /// The default is the name of CorrectIndustryDistinctions.StandardCheck via ToString, so
        /// renaming that member changes the stored default. Options are built from the enum type
        /// itself.
        /// </summary>
        private ItemBase correctIndustry = new ItemBase()
        {
            Alias = "校对行业细分",
            NodeType = OptionNodeType.Select,
            IsShow = true,
            Values = CorrectIndustryDistinctions.StandardCheck.ToString(),
            ValueType = ValueTypes.Enum,
            Options = Converter.EnumToStringArray(typeof(CorrectIndustryDistinctions)),
            Quote = "",
            Sort = 1
        };

        [XmlElement("CorrectIndustry")]
        public ItemBase CorrectIndustry
        {
            get => correctIndustry;
            set => correctIndustry = value;
        }

        /// <summary>
        /// Switcher item whose Boolean is stored as the string "False", so readers parse Values
        /// rather than receive a bool.
        /// </summary>
        private ItemBase debugMode = new ItemBase()
        {
            Alias = "调试模式",
            NodeType = OptionNodeType.Switcher,
            IsShow = true,
            Values = "False",
            ValueType = ValueTypes.Boolean,
            Quote = "",
            Sort = 1
        };

        [XmlElement("DebugMode")]
        public ItemBase DebugMode
        {
            get => debugMode;
            set => debugMode = value;
        }

        /// <summary>
        /// XmlArray writes the list as one CustomWordTypes element with a child for each entry.
        /// </summary>
        [XmlArray("CustomWordTypes")]
        public List<CustomWordTypeModel> CustomWordTypes { get => customWordTypes; set => customWordTypes = value; }
        #endregion
    }
}
