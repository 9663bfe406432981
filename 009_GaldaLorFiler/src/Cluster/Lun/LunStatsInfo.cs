using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Lun
{
	using System = global::System;
	/// <summary>
	/// LUN statistics info.
	/// </summary>
	[XmlRoot("lun-stats-info")]
	public partial class LunStatsInfo : NaSerializable
	{
		private global::System.Nullable<long> BlockSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockSizeSpecified;
		private global::System.Nullable<decimal> OtherOpsField;
		private string PathField;
		private global::System.Nullable<decimal> ReadBlocksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadBlocksSpecified;
		private global::System.Nullable<decimal> ReadOpsField;
		private global::System.Nullable<decimal> ScsiErrorsField;
		private string VserverField;
		private global::System.Nullable<decimal> WriteBlocksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteBlocksSpecified;
		private global::System.Nullable<decimal> WriteOpsField;
		/// <summary>
		/// Specifies the block size of the given LUN.
		/// </summary>
		[XmlElement("block-size")]
		public System.Nullable<long> BlockSize
		{
			get { return this.BlockSizeField;}
			// Any assignment, null included, sets BlockSizeSpecified. ReadBlocks times BlockSize
			// gives the bytes read; for example, 1000 blocks of 512 is 512,000 bytes.
			set { this.BlockSizeField = value;
				  this.BlockSizeSpecified = true;}
		}
		
		/// <summary>
		/// Specifies a count of other operations.
		/// </summary>
		[XmlElement("other-ops")]
		public System.Nullable<decimal> OtherOps
		{
			// Counters are decimal, which holds counts beyond the range of long.
			get { return this.OtherOpsField;}
			set { this.OtherOpsField = value; }
		}
		
		/// <summary>
		/// Specifies the LUN path.
		/// </summary>
		[XmlElement("path")]
		public string Path
		{
			get { return this.PathField;}
			set { this.PathField = value; }
		}
		
		/// <summary>
		/// Specifies the count of data blocks read.
		/// </summary>
		[XmlElement("read-blocks")]
		public System.Nullable<decimal> ReadBlocks
		{
			get { return this.ReadBlocksField;}
			// Any assignment, null included, sets ReadBlocksSpecified. Multiply by BlockSize to
			// get bytes.
			set { this.ReadBlocksField = value;
				  this.ReadBlocksSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the count of read operations.
		/// </summary>
		[XmlElement("read-ops")]
		public System.Nullable<decimal> ReadOps
		{
			get { return this.ReadOpsField;}
			set { this.ReadOpsField = value; }
		}
		
		/// <summary>
		/// Specifies the count of SCSI errors.
		/// </summary>
		[XmlElement("scsi-errors")]
		public System.Nullable<decimal> ScsiErrors
		{
			get { return this.ScsiErrorsField;}
			// A count of SCSI errors, kept apart from the read, write and other operation counts.
			set { this.ScsiErrorsField = value; }
		}
		
		/// <summary>
		/// Specifies vserver to which the LUN belongs.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField;}
			set { this.VserverField = value; }
		}
		
		/// <summary>
		/// Specifies the count of data blocks written.
		/// </summary>
		[XmlElement("write-blocks")]
		public System.Nullable<decimal> WriteBlocks
		{
			get { return this.WriteBlocksField;}
			// Any assignment, null included, sets WriteBlocksSpecified. Multiply by BlockSize to
			// get bytes written.
			set { this.WriteBlocksField = value;
				  this.WriteBlocksSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the count of write operations.
		/// </summary>
		[XmlElement("write-ops")]
		public System.Nullable<decimal> WriteOps
		{
			get { return this.WriteOpsField;}
			set { this.WriteOpsField = value; }
		}
	}
}
