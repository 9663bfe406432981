/*
 * Starts a volume listing with an optional volume name and verbose flag, and reads records and tag
 * back from the reply. verbose is written only after Verbose has been assigned.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("volume-list-info-iter-start")]
	public partial class VolumeListInfoIterStart : NaApi<VolumeListInfoIterStartResult> {
		private Nullable<bool> VerboseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
		private string VolumeField;
		[XmlElement("verbose")]
		public Nullable<bool> Verbose {
			get { return VerboseField; }
			set {
				VerboseField = value;
				VerboseSpecified = true;
			}
		}

		[XmlElement("volume")]
		public string Volume {
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class VolumeListInfoIterStartResult : ApiResult {
		/// <summary>
		/// Null when records is absent from the reply, which differs from a reported count of zero.
		/// </summary>
		private Nullable<long> RecordsField;
		private string TagField;
		[XmlElement("records")]
		public Nullable<long> Records {
			get { return RecordsField; }
			set { RecordsField = value; }
		}

		[XmlElement("tag")]
		public string Tag {
			get { return TagField; }
			set { TagField = value; }
		}
	}
}
