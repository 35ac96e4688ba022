/*
 * One setting kept together with its editor metadata. The descriptive fields become XML
 * attributes, the value is stored as text in the Values element, and the choices go in the Options
 * array. GetValues passes the stored text and its declared ValueType to Converter.GetValue, so
 * ValueType has to match how Values was written.
 */
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 设置项：值与设置界面的编辑信息一起保存
    /// </summary>
    public class ItemBase
    {
        [XmlAttribute("Alias")]
        public string Alias { get; set; }

        [XmlAttribute("IsShow")]
        public bool IsShow { get; set; }

        [XmlAttribute("NodeType")]
        public OptionNodeType NodeType { get; set; }

        [XmlAttribute("ValueType")]
        public ValueTypes ValueType { get; set; }

        [XmlAttribute("Quote")]
        public string Quote { get; set; }

        [XmlAttribute("Sort")]
        public int Sort { get; set; }

        [XmlElement("Values")]
        public string Values { get; set; }

        [XmlArray("Options")]
        public string[] Options { get; set; }

        /// <summary>
        /// 按ValueType把Values转为T
        /// </summary>
        public T GetValues<T>()
        {
            return Converter.GetValue<T>(Values, ValueType);
        }
    }
}
