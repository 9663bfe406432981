using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following elements of IscsiStatsInfo are not supported on 7-mode filers for any ONTAP release:
	///  bad-digests, bytes
	/// Group containing general iSCSI statistics
	/// </summary>
	[XmlRoot("iscsi-stats-info")]
	public partial class IscsiStatsInfo : NaSerializable {
		private IscsiCdbStatsInfo IscsiCdbStatsField;
		private IscsiErrorStatsInfo IscsiErrorStatsField;
		private IscsiReceivedStatsInfo IscsiReceivedStatsField;
		private IscsiTransmittedStatsInfo IscsiTransmittedStatsField;
	
		/// <summary>
		/// SCSI stats information
		/// </summary>
		[XmlElement("iscsi-cdb-stats")]
		public IscsiCdbStatsInfo IscsiCdbStats {
			// Any nested group may be missing from a reply, which leaves its property unset. Check
			// before reading counters.
			get { return this.IscsiCdbStatsField; }
			set { this.IscsiCdbStatsField = value; }
		}

		/// <summary>
		/// Error stats
		/// </summary>
		[XmlElement("iscsi-error-stats")]
		public IscsiErrorStatsInfo IscsiErrorStats {
			get { return this.IscsiErrorStatsField; }
			set { this.IscsiErrorStatsField = value; }
		}

		/// <summary>
		/// iSCSI reception stats
		/// </summary>
		[XmlElement("iscsi-received-stats")]
		public IscsiReceivedStatsInfo IscsiReceivedStats {
			get { return this.IscsiReceivedStatsField; }
			set { this.IscsiReceivedStatsField = value; }
		}

		/// <summary>
		/// iSCSI transmission stats
		/// </summary>
		[XmlElement("iscsi-transmitted-stats")]
		public IscsiTransmittedStatsInfo IscsiTransmittedStats {
			// The class summary lists bad-digests and bytes as unsupported on 7-mode, so expect
			// those nested counters to be missing there.
			get { return this.IscsiTransmittedStatsField; }
			set { this.IscsiTransmittedStatsField = value; }
		}
	}
}
