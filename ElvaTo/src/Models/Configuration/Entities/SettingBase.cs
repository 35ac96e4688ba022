/*
 * Base for a setting group; each subclass overrides Alias and IsShow with its own defaults, which
 * are written as XML attributes.
 */
using System.Xml.Serialization;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 设置分组基类
    /// </summary>
    public abstract class SettingBase
    {
        [XmlAttribute("Alias")]
        public abstract string Alias { get; set; }
        [XmlAttribute("IsShow")]
        public abstract bool IsShow { get; set; }
    }
}
