/*
 * Maps switchless-cluster-info, a record with one optional enabled flag. Whether it appears in the
 * XML follows EnabledSpecified, which the Enabled setter turns on.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("switchless-cluster-info")]
	public partial class SwitchlessClusterInfo : NaSerializable
	{
		private bool? EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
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
