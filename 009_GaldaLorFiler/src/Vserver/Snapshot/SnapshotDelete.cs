/*
 * Request serialized as snapshot-delete. It carries snapshot and volume names, a
 * snapshot-instance-uuid string and an optional ignore-owners boolean. Its reply type,
 * SnapshotDeleteResult, declares no members.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapshot;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	/// <remarks/>
	[XmlRoot("snapshot-delete")]
	public partial class SnapshotDelete : NaApi<SnapshotDeleteResult>
	{
		private bool? IgnoreOwnersField;
		/// <summary>
		/// Controls whether the ignore-owners element is written. It is false by default, so the
		/// element is sent only after IgnoreOwners is assigned or this flag is set directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreOwnersSpecified;
		private string SnapshotField;
		private string SnapshotInstanceUuidField;
		private string VolumeField;

		/// <remarks/>
		[XmlElement("ignore-owners")]
		public bool? IgnoreOwners
		{
			get
			{
				return this.IgnoreOwnersField;
			}
			set
			{
				this.IgnoreOwnersField = value;
				// Raised for any assignment, null included.
				this.IgnoreOwnersSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("snapshot")]
		public string Snapshot
		{
			get
			{
				return this.SnapshotField;
			}
			set
			{
			    this.SnapshotField = value;
			}
		}

		/// <remarks/>
		[XmlElement("snapshot-instance-uuid")]
		public string SnapshotInstanceUuid
		{
			get
			{
				return this.SnapshotInstanceUuidField;
			}
			set
			{
			    this.SnapshotInstanceUuidField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume")]
		public string Volume
		{
			get
			{
				return this.VolumeField;
			}
			set
			{
			    this.VolumeField = value;
			}
		}
	}
}
