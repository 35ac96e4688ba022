/*
 * Describes one upgrade branch as XML attributes: the branch, which defaults to Offical, whether
 * it is shown, its published version and a description.
 */
namespace ElvaTo.Models.Configuration.Entities
{
	public class BranchUpdateSetting
	{
		[System.Xml.Serialization.XmlAttribute("Alias")]
		public Definitions.UpgradeBranches Alias { get; set; } = Definitions.UpgradeBranches.Offical;

		[System.Xml.Serialization.XmlAttribute("IsShow")]
		public bool IsShow { get; set; } = true;

		string publishmentVersion;
		[System.Xml.Serialization.XmlAttribute("PublishmentVersion")]
		public string PublishmentVersion
		{
			get
			{
				return publishmentVersion;
			}
			set
			{
				publishmentVersion = value;
			}
		}

		string description;
		[System.Xml.Serialization.XmlAttribute("Description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		

		/// <summary>
		/// Joins the branch and version with a colon, so Offical with version "2.1" gives "Offical:
		/// 2.1", and a null version leaves only "Offical: ".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}: {1}", Alias.ToString(), PublishmentVersion);
		}

	}
}
