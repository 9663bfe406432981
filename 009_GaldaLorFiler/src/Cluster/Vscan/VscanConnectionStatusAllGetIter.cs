using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	////
	// Get VScan status for all the scanners currently or recently connected
	// to the node. For an already disconnected scanner, this API returns
	// the information about last time the scanner had a connection to the
	// node. This API's output covers the scanners connected in both the
	// cDOT and 7-mode VScan configurations.
	//
	[XmlRoot("vscan-connection-status-all-get-iter")]
	public partial class VscanConnectionStatusAllGetIter
		: NaApi<GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo QueryField;
		private string TagField;
		////
		// Attributes of all the VScan connection status.
		//
		// This is an optional element.

		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo DesiredAttributes {
			// Limits the fields returned for each VscanConnectionStatusAllInfo. Query, of the same
			// type, filters which connections are listed, including scanners already disconnected.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		////
		// The maximum number of VScan connection status objects to return
		// for this API invocation.
		//
		// This is an optional element.

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; }
			set {
				this.MaxRecordsField = value;
				// Raised on each assignment, null included, so XmlSerializer writes max-records
				// once the property is touched.
				this.MaxRecordsSpecified = true;
			}
		}
		
		////
		// The query information about VScan connection status.
		//
		// This is an optional element.

		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Vscan.VscanConnectionStatusAllInfo Query {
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
			// Null for the first page. After that, pass back the previous result's NextTag.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

	}
}
