using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	////
	// The ZAPI response for VscanConnectionStatusAllGetIter.
	[XmlRoot("results")]
	public partial class VscanConnectionStatusAllGetIterResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		/// <summary>
		/// Entries can describe scanners that have already disconnected, reporting their last
		/// connection to the node.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("vscan-connection-status-all-info")]
		public GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo[] AttributesList {
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		
		////
		// Tag to indicate that mode information remains.
		//
		// This is an optional element.

		[XmlElement("next-tag")]
		public string NextTag {
			// Pass this back as Tag on the next call to get the remaining entries.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		
		////
		// The total count of modes in the result set.
		//
		// This is an optional element.

		[XmlElement("num-records")]
		public long? NumRecords {
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}

	}
}
