using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	////
	// The ZAPI response for VscanScannerPoolGetIter.
	[XmlRoot("results")]
	public partial class VscanScannerPoolGetIterResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		/// <summary>
		/// Each pool arrives as a vscan-scanner-pool-info child inside attributes-list.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("vscan-scanner-pool-info")]
		public GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo[] AttributesList {
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		
		////
		// Tag to indicate that mode information remains.
		//
		// This is an optional element.

		[XmlElement("next-tag")]
		public string NextTag {
			// Pass this back as the request's Tag to fetch the next page.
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
