using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	////
	// Modify one or more snapmirror relationship attributes.
	//
	[XmlRoot("snapmirror-modify-iter")]
	public partial class SnapmirrorModifyIter
		: NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorModifyIterResult>
	{
		private bool? ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private long? MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private string PolicyField;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string ScheduleField;
		private string TagField;
		private string TriesField;
		private string VserverField;
		////
		// Continue the operation even on a failure. Returns a list
		// of failures.
		// The default is: <code>false</code>
		//
		// This is an optional element.

		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure {
			get { return this.ContinueOnFailureField; }
			set {
				this.ContinueOnFailureField = value;
				// Raised on any assignment, null included, because XmlSerializer writes the
				// element only while the Specified flag is true.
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
		// The number of SnapmirrorModifyIter API to invoke.
		// The default is: <code>20</code>
		// The maximum is: <code>20</code>
		//
		// This is an optional element.

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; }
			set {
				this.MaxRecordsField = value;
				// Values above 20 exceed the documented maximum. With 50 matching relationships
				// the work takes three calls: 20, 20, then 10.
				this.MaxRecordsSpecified = true;
			}
		}
		
		////
		// The maximum transfer rate used for transferring Snapshot(TM) copies, in
		// kilobytes per second. The default value is 0, which is
		// interpreted as unlimited.
		//
		// This is an optional element.

		[XmlElement("max-transfer-rate")]
		public long? MaxTransferRate {
			// The unit is kilobytes per second, so 10240 caps each transfer near 10 MB/s and 0
			// removes the cap.
			get { return this.MaxTransferRateField; }
			set {
				this.MaxTransferRateField = value;
				this.MaxTransferRateSpecified = true;
			}
		}
		
		////
		// The name of the snapmirror-policy that the relationship will use
		//
		// This is an optional element.

		[XmlElement("policy")]
		public string Policy {
			get { return this.PolicyField; }
			// Policy, Schedule, Tries and MaxTransferRate carry the new values, applied to every
			// relationship that Query matches.
			set { this.PolicyField = value; }
		}
		
		////
		// Query object for this API.

		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Query {
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		
		////
		// Return the list of all failures up to max-failure-count.
		// The default is: <code>false</code>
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
		// The default is: <code>false</code>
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
		// The transfer schedule for a data protection mirror relationship
		//
		// This is an optional element.

		[XmlElement("schedule")]
		public string Schedule {
			get { return this.ScheduleField; }
			set { this.ScheduleField = value; }
		}
		
		////
		// Tag from previous iteration of this API.
		// Tags are used to iteratively invoke this api to complete
		// the operation. Tags need not be maintained by clients.
		//
		// This is an optional element.

		[XmlElement("tag")]
		public string Tag {
			// Null on the first call; XmlSerializer omits a null string, so no tag is sent. After
			// that, pass back the previous result's next tag.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
		
		////
		// The number of retries SnapMirror can make if a required resource
		// is unavailable
		//
		// This is an optional element.

		[XmlElement("tries")]
		public string Tries {
			// Sent as text rather than as a number. The value is passed through unchecked.
			get { return this.TriesField; }
			set { this.TriesField = value; }
		}
		
		////
		// The owning Vserver of the snapmirror.

		[XmlElement("vserver")]
		public string Vserver {
			get { return this.VserverField; }
			// Required; this names the Vserver that owns the relationships being modified.
			set { this.VserverField = value; }
		}
	}
}
