using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// Following elements of IscsiStatsInfo are not supported on 8-mode filers:
	///  data-in-blocks, data-out-blocks, success-status, error-status, total, 
	/// Group containing stats relating to SCSI CDBs (Command Descriptor Block)
	/// </summary>
	[XmlRoot("iscsi-cdb-stats-info")]
	public partial class IscsiCdbStatsInfo : NaSerializable {
		private long? DataInBlocksField;
		private long? DataOutBlocksField;
		private long? ErrorStatusField;
		private long? SuccessStatusField;
		private long? TotalField;
	
		/// <summary>
		/// Number of data-in blocks
		/// </summary>
		[XmlElement("data-in-blocks")]
		public long? DataInBlocks {
			// Nullable because 8-mode filers leave out this counter, as the class summary says.
			// Null means not reported, not zero.
			get { return this.DataInBlocksField; }
			set { this.DataInBlocksField = value; }
		}

		/// <summary>
		/// Number of data-out blocks
		/// </summary>
		[XmlElement("data-out-blocks")]
		public long? DataOutBlocks {
			get { return this.DataOutBlocksField; }
			set { this.DataOutBlocksField = value; }
		}

		/// <summary>
		/// Number of CDBs that finished with an error status
		/// </summary>
		[XmlElement("error-status")]
		public long? ErrorStatus {
			// The same 8-mode caveat applies to this counter and to SuccessStatus.
			get { return this.ErrorStatusField; }
			set { this.ErrorStatusField = value; }
		}

		/// <summary>
		/// Number of CDBs that finished with a successful status
		/// </summary>
		[XmlElement("success-status")]
		public long? SuccessStatus {
			get { return this.SuccessStatusField; }
			set { this.SuccessStatusField = value; }
		}

		/// <summary>
		/// Total number of CDBs received since activation
		/// </summary>
		[XmlElement("total")]
		public long? Total {
			// This counts from activation, so subtract two samples to get a rate. It is also
			// absent on 8-mode filers.
			get { return this.TotalField; }
			set { this.TotalField = value; }
		}
	}
}
