namespace GaldaLor.Filer.Cluster.Net
{
	using System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("switchless-cluster-info")]
	public partial class SwitchlessClusterInfo : NaSerializable
	{
		/// <summary>
		/// Assigning Enabled, even to null, sets EnabledSpecified to true.
		/// </summary>
		[XmlElement("enabled")]
		public bool? Enabled
		{
			get
			{
				return this.EnabledField;
			}
			set
			{
				this.EnabledField = value;
				this.EnabledSpecified = true;
			}
		}
	}
}
