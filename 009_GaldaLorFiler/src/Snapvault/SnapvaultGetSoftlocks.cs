/*
 * Request written as a snapvault-get-softlocks element naming a volume and a snapshot, paired with
 * SnapvaultGetSoftlocksResult through the NaApi argument. Both fields are plain strings with no
 * Specified flags.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapvault-get-softlocks")]
	public partial class SnapvaultGetSoftlocks : NaApi <GaldaLor.Filer.Snapvault.SnapvaultGetSoftlocksResult >
	{
		private string SnapshotField;
		private string VolumeField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("snapshot")]
		public string Snapshot
		{
			get { return this.SnapshotField; }
			set { this.SnapshotField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("volume")]
		public string Volume
		{
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}
	}
}
