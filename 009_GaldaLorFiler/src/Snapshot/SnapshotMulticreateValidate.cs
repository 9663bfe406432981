/*
 * Sends a snapshot name with a list of volume names in a snapshot-multicreate-validate request and
 * reads back any per-volume errors. On the wire the names are volume-name elements under
 * volume-names, and the errors are volume-error elements under volume-errors.
 */
namespace GaldaLor.Filer.Snapshot {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snapshot-multicreate-validate")]
	public partial class SnapshotMulticreateValidate : NaApi<SnapshotMulticreateValidateResult> {
		private string SnapshotField;
		private string[] VolumeNamesField;
		[XmlElement("snapshot")]
		public string Snapshot {
			get { return SnapshotField; }
			set { SnapshotField = value; }
		}

		[XmlArray("volume-names")]
		[XmlArrayItem("volume-name")]
		public string[] VolumeNames {
			get { return VolumeNamesField; }
			set { VolumeNamesField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class SnapshotMulticreateValidateResult : ApiResult {
		/// <summary>
		/// Stays null when the reply has no volume-errors element, so a null check must come before
		/// any loop.
		/// </summary>
		private VolumeError[] VolumeErrorsField;
		[XmlArray("volume-errors")]
		[XmlArrayItem("volume-error")]
		public VolumeError[] VolumeErrors {
			get { return VolumeErrorsField; }
			set { VolumeErrorsField = value; }
		}
	}
}
