/*
 * Client login and preference settings, serialized with XmlSerializer the same way as
 * SystemSetting: Alias and IsShow are attributes, and each field is an XmlElement holding an
 * ItemBase. Every item here has IsShow false, an empty Alias, the Text node type and Sort 1. By
 * default LoginType holds the Account member name, Remember, AutoLogin and UpdateRemind hold
 * "True", and the rest are empty strings. A field missing from the XML keeps its initializer
 * value, because the object is constructed before deserialization fills it.
 */
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Models.Commons;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 客户端信息
    /// </summary>
    public class UserInfo : SettingBase
    {
        /// <summary>
        /// Default for Alias, replaced by the XML Alias attribute when present.
        /// </summary>
        private string alias = "用户信息";
        private bool isShow = true;
        [XmlAttribute("Alias")]
        public override string Alias { get => alias; set => alias = value; }
        [XmlAttribute("IsShow")]
        public override bool IsShow { get => isShow; set => isShow = value; }

        /// <summary>
        /// The default is ClientLoginTypes.Account turned into its name by ToString and tagged
        /// Enum, so the stored text follows that member's name.
        /// </summary>
        private ItemBase loginType = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = ClientLoginTypes.Account.ToString(),
            ValueType = ValueTypes.Enum,
            Quote = "",
            Sort = 1
        };

        [XmlElement("LoginType")]
        public ItemBase LoginType
        {
            get => loginType;
            set => loginType = value;
        }

        private ItemBase email = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            Quote = "",
            Sort = 1
        };

        [XmlElement("Email")]
        public ItemBase Email
        {
            get => email;
            set => email = value;
        }

        private ItemBase username = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            Quote = "",
            Sort = 1
        };

        [XmlElement("Username")]
        public ItemBase Username
        {
            get => username;
            set => username = value;
        }

        /// <summary>
        /// Tagged Int64 but starts empty, so code converting Values must handle the empty default
        /// until a number is stored.
        /// </summary>
        private ItemBase userId = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            ValueType = ValueTypes.Int64,
            Quote = "",
            Sort = 1
        };

        [XmlElement("UserId")]
        public ItemBase UserId
        {
            get => userId;
            set => userId = value;
        }

        /// <summary>
        /// Password and Token set neither ValueType nor Quote, unlike their neighbours, so both
        /// take whatever ItemBase gives those by default.
        /// </summary>
        private ItemBase password = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            Sort = 1
        };

        [XmlElement("Password")]
        public ItemBase Password
        {
            get => password;
            set => password = value;
        }

        private ItemBase token = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            Sort = 1
        };

        [XmlElement("Token")]
        public ItemBase Token
        {
            get => token;
            set => token = value;
        }

        /// <summary>
        /// Tagged Enum with an empty default. An empty string names no enum member, so enum
        /// conversion needs a stored value first.
        /// </summary>
        private ItemBase version = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            ValueType = ValueTypes.Enum,
            Quote = "",
            Sort = 1
        };

        [XmlElement("Version")]
        public ItemBase Version
        {
            get => version;
            set => version = value;
        }

        /// <summary>
        /// Tagged Int32 with an empty default, so it needs the same empty-value handling as UserId.
        /// </summary>
        private ItemBase maxWordLimit = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "",
            ValueType = ValueTypes.Int32,
            Quote = "",
            Sort = 1
        };

        [XmlElement("MaxWordLimit")]
        public ItemBase MaxWordLimit
        {
            get => maxWordLimit;
            set => maxWordLimit = value;
        }

        /// <summary>
        /// Remember, AutoLogin and UpdateRemind default to "True" as Boolean strings. They use the
        /// Text node type rather than Switcher, which DebugMode in SystemSetting uses.
        /// </summary>
        private ItemBase remember = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "True",
            ValueType = ValueTypes.Boolean,
            Quote = "",
            Sort = 1
        };

        [XmlElement("Remember")]
        public ItemBase Remember
        {
            get => remember;
            set => remember = value;
        }

        private ItemBase autoLogin = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "True",
            ValueType = ValueTypes.Boolean,
            Quote = "",
            Sort = 1
        };

        [XmlElement("AutoLogin")]
        public ItemBase AutoLogin
        {
            get => autoLogin;
            set => autoLogin = value;
        }

        private ItemBase updateRemind = new ItemBase()
        {
            Alias = "",
            NodeType = OptionNodeType.Text,
            IsShow = false,
            Values = "True",
            ValueType = ValueTypes.Boolean,
            Quote = "",
            Sort = 1
        };

        [XmlElement("UpdateRemind")]
        public ItemBase UpdateRemind
        {
            get => updateRemind;
            set => updateRemind = value;
        }

    }
}
