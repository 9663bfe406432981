/*
 * Describes the snapmirror-snapshot-owner-get call for XmlSerializer. The request names a vserver,
 * a volume and a snapshot. The reply, bound to it through the NaApi type argument, returns the
 * snapshot owner names as a string array.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Snapmirror
{

	[XmlRoot("snapmirror-snapshot-owner-get")]
	public partial class SnapmirrorSnapshotOwnerGet : NaApi<SnapmirrorSnapshotOwnerGetResult> {
		private string SnapshotField;
		private string VolumeField;
		private string VserverField;

		[XmlElement("snapshot")]
		public string Snapshot {
			get {
				return this.SnapshotField;
			}
			set {
				this.SnapshotField = value;
			}
		}
		
		[XmlElement("volume")]
		public string Volume {
			get {
				return this.VolumeField;
			}
			set {
				this.VolumeField = value;
			}
		}
		
		[XmlElement("vserver")]
		public string Vserver {
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public SnapmirrorSnapshotOwnerGet() {
		}
	}

	[XmlRoot("results")]
	public partial class SnapmirrorSnapshotOwnerGetResult : ApiResult {
		/// <summary>
		/// Read from a snapshot-owner-names wrapper with one snapshot-owner-name element per entry.
		/// The array stays null when the wrapper is missing.
		/// </summary>
		private string[] SnapshotOwnerNamesField;
		
		[XmlArrayItem("snapshot-owner-name")]
		[XmlArray("snapshot-owner-names")]
		public string[] SnapshotOwnerNames {
			get {
				return this.SnapshotOwnerNamesField;
			}
			set {
				this.SnapshotOwnerNamesField = value;
			}
		}
		
		public SnapmirrorSnapshotOwnerGetResult() {
		}
	}
}
}
