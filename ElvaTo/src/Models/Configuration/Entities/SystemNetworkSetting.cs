/*
 * Network group with two items. One is the service root address, which defaults to an empty
 * string. The other is the security protocol, stored as a SecurityProtocolType name and picked
 * from a list of that enum's names.
 */
using System.Net;
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 网络设置
    /// </summary>
    public class SystemNetworkSetting : SettingBase
    {
        private string alias = "网络设置";
        private bool isShow = true;
        [XmlAttribute("Alias")]
        public override string Alias { get => alias; set => alias = value; }
        [XmlAttribute("IsShow")]
        public override bool IsShow { get => isShow; set => isShow = value; }

        /// <summary>
        /// The address stays an empty string until the user or the settings file supplies one.
        /// </summary>
        private ItemBase apiEndPoint = new ItemBase()
        {
            Alias = "服务地址",
            IsShow = true,
            NodeType = OptionNodeType.Text,
            ValueType = ValueTypes.String,
            Values = "",
            Quote = "校对服务的根地址",
            Sort = 0
        };

        [XmlElement("ApiEndPoint")]
        public ItemBase ApiEndPoint { get => apiEndPoint; set => apiEndPoint = value; }

        /// <summary>
        /// Values holds an enum name such as "Tls12", and Options holds the names built by
        /// Converter.EnumToStringArray, so the selected option is one of those names.
        /// </summary>
        private ItemBase usingTLS = new ItemBase()
        {
            Alias = "安全协议",
            IsShow = true,
            NodeType = OptionNodeType.Select,
            ValueType = ValueTypes.Enum,
            Values = SecurityProtocolType.Tls12.ToString(),
            Options = Converter.EnumToStringArray(typeof(SecurityProtocolType)),
            Quote = "",
            Sort = 1
        };

        [XmlElement("UsingTLS")]
        public ItemBase UsingTLS { get => usingTLS; set => usingTLS = value; }
    }
}
