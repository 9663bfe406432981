/*
 * Maps one object-info record: description, name, privilege level, preferred counter and
 * replacement as strings, plus an optional is-deprecated flag. That flag is the one member with a
 * Specified switch.
 */
namespace GaldaLor.Filer.Cluster.Perf
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("object-info")]
	public partial class ObjectInfo : NaSerializable
	{
		private string DescriptionField;
		private string GetInstancesPreferredCounterField;
		private bool? IsDeprecatedField;
		/// <summary>
		/// XmlSerializer leaves out is-deprecated while this is false and sets it when the element
		/// is read, so a caller can tell an absent flag from false.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDeprecatedSpecified;
		private string NameField;
		private string PrivilegeLevelField;
		private string ReplacedByField;
		[XmlElement("description")]
		public string Description
		{
			get
			{
				return this.DescriptionField;
			}
			set
			{
				this.DescriptionField = value;
			}
		}
		
		[XmlElement("get-instances-preferred-counter")]
		public string GetInstancesPreferredCounter
		{
			get
			{
				return this.GetInstancesPreferredCounterField;
			}
			set
			{
				this.GetInstancesPreferredCounterField = value;
			}
		}
		
		[XmlElement("is-deprecated")]
		public bool? IsDeprecated
		{
			get
			{
				return this.IsDeprecatedField;
			}
			set
			{
				this.IsDeprecatedField = value;
				// Any assignment turns the flag on, null included.
				this.IsDeprecatedSpecified = true;
			}
		}
		
		[XmlElement("name")]
		public string Name
		{
			get
			{
				return this.NameField;
			}
			set
			{
				this.NameField = value;
			}
		}
		
		[XmlElement("privilege-level")]
		public string PrivilegeLevel
		{
			get
			{
				return this.PrivilegeLevelField;
			}
			set
			{
				this.PrivilegeLevelField = value;
			}
		}
		
		/// <summary>
		/// replaced-by is a plain string and is left out while null.
		/// </summary>
		[XmlElement("replaced-by")]
		public string ReplacedBy
		{
			get
			{
				return this.ReplacedByField;
			}
			set
			{
				this.ReplacedByField = value;
			}
		}
	}
}
