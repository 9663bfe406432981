using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	////
	// Get all of the scanner pools on the system.
	//
	[XmlRoot("vscan-scanner-pool-get-iter")]
	public partial class VscanScannerPoolGetIter
		: NaApi<GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo QueryField;
		private string TagField;
		////
		// Attributes of the scanner pool.
		//
		// This is an optional element.

		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo DesiredAttributes {
			// Selects which VscanScannerPoolInfo fields come back. Query, of the same type,
			// selects which pools are listed.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		////
		// The maximum number of scanner pool objects to return
		// for this API invocation.
		//
		// This is an optional element.

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; }
			set {
				this.MaxRecordsField = value;
				// The flag is raised on every assignment so XmlSerializer emits max-records, and
				// null still counts as set.
				this.MaxRecordsSpecified = true;
			}
		}
		
		////
		// The information about the scanner pool.
		//
		// This is an optional element.

		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Vscan.VscanScannerPoolInfo Query {
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		
		////
		// Tag from previous iteration of this API.
		// Tags are used to iteratively invoke this api to complete
		// the operation. Tags need not be maintained by clients.
		//
		// This is an optional element.

		[XmlElement("tag")]
		public string Tag {
			// Null on the first call. After that, pass the previous result's NextTag until it
			// comes back empty.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

	}
}
