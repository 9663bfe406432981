using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vserver
{
	////
	// Modify one or more vserver attributes.
	//
	[XmlRoot("vserver-modify-iter")]
	public partial class VserverModifyIter
		: NaApi<GaldaLor.Filer.Cluster.Vserver.VserverModifyIterResult>
	{
		private GaldaLor.Filer.Cluster.Vserver.VserverInfo AttributesField;
		private bool? ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Vserver.VserverInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string TagField;
		////
		// The attributes of a vserver.

		[XmlElement("attributes")]
		public GaldaLor.Filer.Cluster.Vserver.VserverInfo Attributes {
			// Holds the values to write. Query, of the same VserverInfo type, picks which vservers
			// receive them.
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
		
		////
		// Continue the operation even on a failure. Returns a list
		// of failures.
		// The default is: <code>'false'</code>
		//
		// This is an optional element.

		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure {
			get { return this.ContinueOnFailureField; }
			set {
				this.ContinueOnFailureField = value;
				// XmlSerializer writes this element only while ContinueOnFailureSpecified is true,
				// so every assignment raises the flag, even assigning null.
				this.ContinueOnFailureSpecified = true;
			}
		}
		
		////
		// Exit the operation if these many failures occur. Applicable
		// only if continue-on-failure is true.
		//
		// This is an optional element.

		[XmlElement("max-failure-count")]
		public long? MaxFailureCount {
			get { return this.MaxFailureCountField; }
			set {
				this.MaxFailureCountField = value;
				this.MaxFailureCountSpecified = true;
			}
		}
		
		////
		// The number of VserverModifyIter API to invoke.
		// The default is: <code>'20'</code>
		// The maximum is: <code>'20'</code>
		//
		// This is an optional element.

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; }
			set {
				this.MaxRecordsField = value;
				// Values above 20 exceed the documented maximum. With 45 matching vservers the
				// work takes three calls: 20, 20, then 5.
				this.MaxRecordsSpecified = true;
			}
		}
		
		////
		// Query object for this API.

		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Vserver.VserverInfo Query {
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		
		////
		// Return the list of all failures up to max-failure-count.
		// The default is: <code>'false'</code>
		//
		// This is an optional element.

		[XmlElement("return-failure-list")]
		public bool? ReturnFailureList {
			get { return this.ReturnFailureListField; }
			set {
				this.ReturnFailureListField = value;
				this.ReturnFailureListSpecified = true;
			}
		}
		
		////
		// Return the list of all modifies up to maximum records.
		// The default is: <code>'false'</code>
		//
		// This is an optional element.

		[XmlElement("return-success-list")]
		public bool? ReturnSuccessList {
			get { return this.ReturnSuccessListField; }
			set {
				this.ReturnSuccessListField = value;
				this.ReturnSuccessListSpecified = true;
			}
		}
		
		////
		// Tag from previous iteration of this API.
		// Tags are used to iteratively invoke this api to complete
		// the operation. Tags need not be maintained by clients.
		//
		// This is an optional element.

		[XmlElement("tag")]
		public string Tag {
			// Leave null on the first call, and afterwards copy the previous result's NextTag
			// here. A null string is left out of the XML.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

	}
}
