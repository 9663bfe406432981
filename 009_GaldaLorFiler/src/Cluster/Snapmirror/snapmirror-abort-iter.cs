using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	/// <summary>
	/// DISAS/snapmirror-abort-iter: 
	/// <para>
	/// Used to abort any previously triggered on-going operations on an SnapMirror relationship. A relationship can be specified based on various parameters.
	/// </para>
	/// </summary>
	[XmlRoot("snapmirror-abort-iter")]
	public partial class SnapmirrorAbortIter : NaApi<SnapmirrorAbortIterResult>
	{
		private Nullable<bool> CheckOnlyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckOnlySpecified;
		private Nullable<bool> ClearCheckpointField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClearCheckpointSpecified;
		private Nullable<bool> ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<Int64> MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SnapmirrorInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private String TagField;

		/// <summary>
		/// Like the other flags, any assignment raises CheckOnlySpecified, so assigning false still
		/// sends the element.
		/// </summary>
		[XmlElement("check-only")]
		public Nullable<bool> CheckOnly
		{
			get { return this.CheckOnlyField; }
			set { this.CheckOnlyField = value; this.CheckOnlySpecified = true; }
		}

		/// <summary>
		/// Determines if the checkpoint, if there is one, should be erased or not
		/// </summary>
		[XmlElement("clear-checkpoint")]
		public Nullable<bool> ClearCheckpoint
		{
			get { return this.ClearCheckpointField; }
			set { this.ClearCheckpointField = value; this.ClearCheckpointSpecified = true; }
		}

		[XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure
		{
			get { return this.ContinueOnFailureField; }
			// Sent only once assigned. Nothing here ties it to MaxFailureCount.
			set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
		}

		[XmlElement("max-failure-count")]
		public Nullable<Int64> MaxFailureCount
		{
			get { return this.MaxFailureCountField; }
			// Any assignment, null included, raises MaxFailureCountSpecified.
			set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
		}

		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		[XmlElement("query")]
		public SnapmirrorInfo Query
		{
			get { return this.QueryField; }
			// Selects the relationships to abort; one request may match many.
			set { this.QueryField = value; }
		}

		/// <summary>
		/// Determines if a list of failed relationships should be returned in the result or not. This list
		/// might be a subset of the relationships that failed up to a maximum of 20 relationships.
		/// Default: true
		/// Range: [true..false]
		/// </summary>
		[XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList
		{
			get { return this.ReturnFailureListField; }
			// Each list holds at most 20 entries and may be a subset; compare it with NumFailed
			// and NumSucceeded.
			set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
		}

		/// <summary>
		/// Determines if a list of successful relationships should be returned in the result or not. This list
		/// might be a subset of the relationships that succeeded up to a maximum of 20 relationships.
		/// Default: true
		/// Range: [true..false]
		/// </summary>
		[XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList
		{
			get { return this.ReturnSuccessListField; }
			set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
		}

		/// <summary>
		/// Tag from a previous call
		/// </summary>
		[XmlElement("tag")]
		public String Tag
		{
			get { return this.TagField; }
			// Passed back from NextTag to carry a bulk abort on over further records.
			set { this.TagField = value; }
		}

	} // SnapmirrorAbortIter

	/// <summary>
	/// cDotTypedefs/snapmirror-abort-iter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorAbortIterResult : ApiResult
	{
		private SnapmirrorAbortIterInfo[] FailureListField;
		private String NextTagField;
		private Nullable<Int64> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private Nullable<Int64> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private SnapmirrorAbortIterInfo[] SuccessListField;
		[XmlArray("failure-list"), XmlArrayItem("snapmirror-abort-iter-info")]
		public SnapmirrorAbortIterInfo[] FailureList
		{
			get { return this.FailureListField; }
			// Filled only when ReturnFailureList allows it, and capped at 20 entries.
			set { this.FailureListField = value; }
		}

		[XmlElement("next-tag")]
		public String NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-failed")]
		public Nullable<Int64> NumFailed
		{
			get { return this.NumFailedField; }
			// Unlike NumRecords on the other results, this setter does raise a Specified flag.
			set { this.NumFailedField = value; this.NumFailedSpecified = true; }
		}

		[XmlElement("num-succeeded")]
		public Nullable<Int64> NumSucceeded
		{
			get { return this.NumSucceededField; }
			set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
		}

		[XmlArray("success-list"), XmlArrayItem("snapmirror-abort-iter-info")]
		public SnapmirrorAbortIterInfo[] SuccessList
		{
			get { return this.SuccessListField; }
			// Filled only when ReturnSuccessList allows it, and capped at 20 entries.
			set { this.SuccessListField = value; }
		}

	} // SnapmirrorAbortIterResult
} // GaldaLor.Filer.Cluster.Snapmirror
