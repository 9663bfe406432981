/*
 * Reports, for one replication type, how many transfers are available and the maximum number, both
 * as nullable longs read from replication-transfer-info.
 */
namespace GaldaLor.Filer.System {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("replication-transfer-info")]
	public partial class ReplicationTransferInfo : NaSerializable {
		/// <summary>
		/// Either count may be null when its element is absent. Derive a difference such as maximum
		/// minus available (8 - 3 = 5) only after both HasValue checks pass.
		/// </summary>
		private Nullable<long> ReplicationAvailableTransfersField;
		private Nullable<long> ReplicationMaximumTransfersField;
		private string ReplicationTypeField;
		[XmlElement("replication-available-transfers")]
		public Nullable<long> ReplicationAvailableTransfers {
			get { return ReplicationAvailableTransfersField; }
			set { ReplicationAvailableTransfersField = value; }
		}

		[XmlElement("replication-maximum-transfers")]
		public Nullable<long> ReplicationMaximumTransfers {
			get { return ReplicationMaximumTransfersField; }
			set { ReplicationMaximumTransfersField = value; }
		}

		[XmlElement("replication-type")]
		public string ReplicationType {
			get { return ReplicationTypeField; }
			set { ReplicationTypeField = value; }
		}
	}
}
