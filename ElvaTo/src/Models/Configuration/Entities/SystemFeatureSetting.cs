/*
 * Describes the feature section of the configuration as an XML-serializable setting built on
 * SettingBase. Each feature is an ItemBase that carries a display label, a node type (select,
 * switcher or multiple), a value type, its current Values string and, for select and multiple
 * items, an Options list produced by Converter from an enum. The initializers supply the defaults,
 * so any feature whose element is missing from the XML keeps the value set here. Every item uses
 * Sort 1.
 */
using System;
using System.Linq;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Configuration.Entities
{
	public class SystemFeatureSetting : ElvaTo.Models.Configuration.Entities.SettingBase
	{
		/// <summary>
		/// The section's label defaults to the Chinese word for "feature" and overrides the
		/// SettingBase member.
		/// </summary>
		private string alias = "特性";
		[System.Xml.Serialization.XmlAttribute("Alias")]
		public override string Alias { get => alias; set => alias = value; }

		bool isShow = true;
		[System.Xml.Serialization.XmlAttribute("IsShow")]
		public override bool IsShow { get => isShow; set => isShow = value; }

		/// <summary>
		/// Values stores an enum member's name through ToString(), so the default here is the text
		/// "Server". The options come from Converter applied to a member of the same enum.
		/// </summary>
		ItemBase exportExcel = new ItemBase()
		{
			Alias = "导出勘误表特性开关",
			NodeType = OptionNodeType.Select,
			ValueType = ValueTypes.Enum,
			IsShow = true,
			Values = FeatureExportExcelVersions.Server.ToString(),
			Options = Converter.EnumToStringArray(FeatureExportExcelVersions.Local),
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("ExportExcel")]
		public ItemBase ExportExcel { get => exportExcel; set => exportExcel = value; }

		ItemBase customize = new ItemBase()
		{
			Alias = "自定义词功能",
			NodeType = OptionNodeType.Select,
			ValueType = ValueTypes.Enum,
			IsShow = true,
			Values = FeatureCustomizeVersions.Saas.ToString(),
			Options = Converter.EnumToStringArray(FeatureCustomizeVersions.Local),
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("Customize")]
		public ItemBase Customize { get => customize; set => customize = value; }

		/// <summary>
		/// Switcher items keep their Boolean state as the text "False" or "True" and not as a bool.
		/// Quote holds an extra related label.
		/// </summary>
		ItemBase skipCorrectionInformation = new ItemBase()
		{
			Alias = "跳过校对信息",
			NodeType = OptionNodeType.Switcher,
			ValueType = ValueTypes.Boolean,
			Quote = "校对前信息",
			IsShow = true,
			Values = "False",
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("SkipCorrectionInformation")]
		public ItemBase SkipCorrectionInformation { get => skipCorrectionInformation; set => skipCorrectionInformation = value; }

		ItemBase manual = new ItemBase()
		{
			Alias = "操作手册按钮是否显示",
			NodeType = OptionNodeType.Switcher,
			ValueType = ValueTypes.Boolean,
			Quote = "",
			IsShow = true,
			Values = "False",
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("Manual")]
		public ItemBase Manual { get => manual; set => manual = value; }

		/// <summary>
		/// Hidden by default and starts as Closed. Its options come from EnumToIntStringArray, and
		/// Values holds the member name.
		/// </summary>
		ItemBase aiPolishSwitcher = new ItemBase()
		{
			Alias = "AI润色功能开关",
			NodeType = OptionNodeType.Select,
			IsShow = false,
			Values = QuadalorStandardSwitcher.Closed.ToString(),
			ValueType = ValueTypes.Enum,
			Options = Converter.EnumToIntStringArray(QuadalorStandardSwitcher.Closed),
			Quote = "",
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("AiPolishSwitcher")]
		public ItemBase AiPolishSwitcher
		{
			get
			{
				return aiPolishSwitcher;
			}
			set
			{
				aiPolishSwitcher = value;
			}
		}

		ItemBase importantNoteSwitcher = new ItemBase()
		{
			Alias = "重要提及功能开关",
			NodeType = OptionNodeType.Select,
			IsShow = false,
			Values = QuadalorStandardSwitcher.Closed.ToString(),
			ValueType = ValueTypes.Enum,
			Options = Converter.EnumToIntStringArray(QuadalorStandardSwitcher.Closed),
			Quote = "",
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("ImportantNoteSwitcher")]
		public ItemBase ImportantNoteSwitcher
		{
			get
			{
				return importantNoteSwitcher;
			}
			set
			{
				importantNoteSwitcher = value;
			}
		}

		/// <summary>
		/// Starts at the most inclusive log level, All.
		/// </summary>
		ItemBase logLevel = new ItemBase()
		{
			Alias = "日志级别",
			NodeType = OptionNodeType.Select,
			ValueType = ValueTypes.Enum,
			IsShow = true,
			Values = LogType.All.ToString(),
			Options = Converter.EnumToStringArray(LogType.All),
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("LogLevel")]
		public ItemBase LogLevel { get => logLevel; set => logLevel = value; }

		/// <summary>
		/// Values is built by comma-joining the same array used for Options. If the options were
		/// "1", "2" and "3", Values would be "1,2,3", so by default every type is on the whitelist.
		/// </summary>
		ItemBase correctionTypes = new ItemBase()
		{
			Alias = "错误类型白名单",
			NodeType = OptionNodeType.Multiple,
			ValueType = ValueTypes.Enum,
			IsShow = true,
			Values = string.Join(",", Converter.EnumToIntStringArray(MistakeTypeAbilities.AbusiveCheck)),
			Options = Converter.EnumToIntStringArray(MistakeTypeAbilities.AbusiveCheck),
			Sort = 1
		};
		[System.Xml.Serialization.XmlElement("CorrectionTypes")]
		public ItemBase CorrectionTypes { get => correctionTypes; set => correctionTypes = value; }
	}
}
