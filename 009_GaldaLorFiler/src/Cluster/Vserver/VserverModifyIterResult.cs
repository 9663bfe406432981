using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vserver
{
	////
	// The ZAPI response structure for VserverModifyIter.
	[XmlRoot("results")]
	public partial class VserverModifyIterResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.Vserver.VserverModifyIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private GaldaLor.Filer.Cluster.Vserver.VserverModifyIterInfo[] SuccessListField;

		////
		// List of failed operations.

		[XmlArray("failure-list"), XmlArrayItem("vserver-modify-iter-info")]
		public GaldaLor.Filer.Cluster.Vserver.VserverModifyIterInfo[] FailureList {
			// Entries share the vserver-modify-iter-info item name with SuccessList and are
			// requested through ReturnFailureList.
			get { return this.FailureListField; }
			set { this.FailureListField = value; }
		}
		
		////
		// Tag for the next iteration of this API. If this element is empty, the operation
		// is complete. Tags are used to iteratively invoke this api to complete
		// the operation. Tags need not be maintained by clients.
		//
		// This is an optional element.

		[XmlElement("next-tag")]
		public string NextTag {
			// Copy this into the next request's Tag, and stop looping once it comes back null or
			// empty.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		
		////
		// The total count of failed sub-operations invoked by the API.
		//
		// This is an optional element.

		[XmlElement("num-failed")]
		public long? NumFailed {
			get { return this.NumFailedField; }
			set {
				this.NumFailedField = value;
				// Together with NumSucceeded this counts every sub-operation of the call, for
				// example 18 succeeded plus 2 failed for 20 records.
				this.NumFailedSpecified = true;
			}
		}
		
		////
		// The total count of successful sub-operations invoked by the API.
		//
		// This is an optional element.

		[XmlElement("num-succeeded")]
		public long? NumSucceeded {
			get { return this.NumSucceededField; }
			set {
				this.NumSucceededField = value;
				this.NumSucceededSpecified = true;
			}
		}
		
		////
		// List of successful operations, if requested by the caller.

		[XmlArray("success-list"), XmlArrayItem("vserver-modify-iter-info")]
		public GaldaLor.Filer.Cluster.Vserver.VserverModifyIterInfo[] SuccessList {
			get { return this.SuccessListField; }
			set { this.SuccessListField = value; }
		}

	}
}
