/*
 * Describes the snapshot-modify-iter call for XmlSerializer. The request pairs a SnapshotInfo
 * query with SnapshotInfo attributes and adds a tag, a record cap, failure-handling settings and
 * list-return switches. Every nullable member in the request has a Specified flag that its setter
 * raises. The reply reports counts of failed and succeeded records, optional failure and success
 * lists of SnapshotModifyIterInfo entries, and a next-tag string.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Snapshot
{

	[XmlRoot("snapshot-modify-iter")]
	public partial class SnapshotModifyIter : NaApi<SnapshotModifyIterResult> {
		/// <summary>
		/// Attributes and Query share the SnapshotInfo type but map to different elements,
		/// attributes and query. Either one is omitted when null.
		/// </summary>
		private SnapshotInfo AttributesField;
		private Nullable<bool> ContinueOnFailureField;
		/// <summary>
		/// Example: setting ContinueOnFailure = true and MaxFailureCount = 5 raises both flags, so
		/// the request carries continue-on-failure true and max-failure-count 5. Members that are
		/// never set, such as ReturnSuccessList, stay unflagged and are left out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<long> MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SnapshotInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		/// <summary>
		/// ReturnFailureList and ReturnSuccessList have independent flags, and each element is
		/// written only once its own setter runs.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string TagField;

		[XmlElement("attributes")]
		public SnapshotInfo Attributes {
			get {
				return this.AttributesField;
			}
			set {
				this.AttributesField = value;
			}
		}
		
		[XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure {
			get {
				return this.ContinueOnFailureField;
			}
			set {
				this.ContinueOnFailureField = value;
				this.ContinueOnFailureSpecified = true;
			}
		}
		
		[XmlElement("max-failure-count")]
		public Nullable<long> MaxFailureCount {
			get {
				return this.MaxFailureCountField;
			}
			set {
				this.MaxFailureCountField = value;
				this.MaxFailureCountSpecified = true;
			}
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public SnapshotInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		
		[XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList {
			get {
				return this.ReturnFailureListField;
			}
			set {
				this.ReturnFailureListField = value;
				this.ReturnFailureListSpecified = true;
			}
		}
		
		[XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList {
			get {
				return this.ReturnSuccessListField;
			}
			set {
				this.ReturnSuccessListField = value;
				this.ReturnSuccessListSpecified = true;
			}
		}
		
		[XmlElement("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
		
		public SnapshotModifyIter() {
		}
	}

	[XmlRoot("results")]
	public partial class SnapshotModifyIterResult : ApiResult {
		/// <summary>
		/// FailureList and SuccessList use the same wrapper-and-item layout under different wrapper
		/// names. Either one stays null when the reply omits its wrapper.
		/// </summary>
		private SnapshotModifyIterInfo[] FailureListField;
		/// <summary>
		/// NextTag is a plain string with no flag and stays null when absent.
		/// </summary>
		private string NextTagField;
		private Nullable<long> NumFailedField;
		/// <summary>
		/// Raised on reading when num-failed is present, so false means the reply carried no count,
		/// not a count of zero.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private Nullable<long> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private SnapshotModifyIterInfo[] SuccessListField;
		
		[XmlArrayItem("snapshot-modify-iter-info")]
		[XmlArray("failure-list")]
		public SnapshotModifyIterInfo[] FailureList {
			get {
				return this.FailureListField;
			}
			set {
				this.FailureListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-failed")]
		public Nullable<long> NumFailed {
			get {
				return this.NumFailedField;
			}
			set {
				this.NumFailedField = value;
				this.NumFailedSpecified = true;
			}
		}
		
		[XmlElement("num-succeeded")]
		public Nullable<long> NumSucceeded {
			get {
				return this.NumSucceededField;
			}
			set {
				this.NumSucceededField = value;
				this.NumSucceededSpecified = true;
			}
		}
		
		[XmlArrayItem("snapshot-modify-iter-info")]
		[XmlArray("success-list")]
		public SnapshotModifyIterInfo[] SuccessList {
			get {
				return this.SuccessListField;
			}
			set {
				this.SuccessListField = value;
			}
		}
		
		public SnapshotModifyIterResult() {
		}
	}
}
}
