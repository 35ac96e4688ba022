/*
 * Keeps the add-in settings in a static field that is loaded when the class is first used. Load
 * deserializes a SettingRoot from the config file next to the program, or returns defaults when
 * the file is absent. Nothing is written until Save, which replaces the whole file with the
 * current setting.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ElvaTo.Definitions;
using ElvaTo.Models.Configuration.Entities;

namespace ElvaTo.Util
{
    /// <summary>
    /// 读取与保存程序目录下的Addin.setting；文件不存在时使用默认设置
    /// </summary>
    public static class SettingHelper
    {
        private static readonly string settingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, APPSettingsKey.ConfigFileName);

        public static object setting = Load();

        private static SettingRoot Load()
        {
            if (!File.Exists(settingPath))
            {
                return new SettingRoot();
            }
            using (var stream = File.OpenRead(settingPath))
            {
                // A malformed file makes Deserialize throw during static initialization, so the
                // first use of SettingHelper fails with a TypeInitializationException.
                return (SettingRoot)new XmlSerializer(typeof(SettingRoot)).Deserialize(stream);
            }
        }

        public static void Save()
        {
            using (var stream = File.Create(settingPath))
            {
                new XmlSerializer(typeof(SettingRoot)).Serialize(stream, setting);
            }
        }
    }
}
