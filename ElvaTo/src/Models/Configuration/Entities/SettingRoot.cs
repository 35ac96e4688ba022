/*
 * Root "Setting" element; Systemd starts filled, so a root created without a file still has a
 * system group.
 */
using System.Xml.Serialization;

namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 设置文件根节点
    /// </summary>
    [XmlRoot("Setting")]
    public class SettingRoot
    {
        private SystemSetting systemd = new SystemSetting();

        [XmlElement("Systemd")]
        public SystemSetting Systemd { get => systemd; set => systemd = value; }
    }
}
