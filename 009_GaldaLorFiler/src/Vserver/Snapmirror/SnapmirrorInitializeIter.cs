using System;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using System = global::System;
	//*Multiple iterations* Initializes the snapmirror relationships that are specified in the query. Whenfed into the input element, "max-records", this method establishes an upper bound on the number of snapmirror relationships that are initialized before returning. Whenever more snapmirror relationships remain to be initialized before the method can return, the method also returns a tag in the output element, "next-tag". The caller can specify that tag in the input element, "tag", in a subsequent call.
	[System.Xml.Serialization.XmlRoot("snapmirror-initialize-iter")]
	public partial class SnapmirrorInitializeIter : NaApi<SnapmirrorInitializeIterResult>
	{
		private Nullable<bool> ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<long> MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private Nullable<long> MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private SnapmirrorInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string SourceSnapshotField;
		private string TagField;
		private string TransferPriorityField;
		///<summary>
		///If this option is set to &lt;code&gt;true&lt;/code&gt;, the API continues
		///the current iteration, regardless of any errors encountered. The
		///default is &lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure
		{
			get { return ContinueOnFailureField; }
			// Any assignment, even null, raises the Specified flag that XmlSerializer checks
			// before writing the element. If the property is never assigned, the element is left
			// out and the server default of false applies.
			set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
		}

		///<summary>
		///The valid iterative input constraint for the output element
		///failure-count. The iterative method is stopped when the number
		///of failures exceeds the max-failure-count value. This value is
		///optionally specified in case the caller has set the boolean
		///input field continue-on-failure to &lt;code&gt;true&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-failure-count")]
		public Nullable<long> MaxFailureCount
		{
			get { return MaxFailureCountField; }
			// This only applies with ContinueOnFailure set to true. The rule is "exceeds", so a
			// value of 3 stops the run at the fourth failure.
			set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
		}

		///<summary>
		///Maximum number of objects that can be processed per
		///invocation of the API. If this value is not specified, a
		///system default, as determined by the server, is used. The
		///maximum supported value is 10000.
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]
		public Nullable<long> MaxRecords
		{
			get { return MaxRecordsField; }
			// The maximum is 10000. For example, 12,000 matching relationships with 10000 here
			// take two calls, handling 10000 and then 2000, linked through Tag.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///<summary>
		///The maximum speed in kilobytes per second to transfer data for
		///the initialize operation. There is no default maximum.
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-transfer-rate")]
		public Nullable<long> MaxTransferRate
		{
			get { return MaxTransferRateField; }
			// The unit is kilobytes per second, so 10,240 is ten megabytes a second. There is no
			// default cap, so leaving this unassigned lets transfers run without a limit.
			set { MaxTransferRateField = value; MaxTransferRateSpecified = true; }
		}

		///<summary>
		///The query for an snapmirror relationship. This sets the type of
		///relationship, and its source and destination.
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]
		public SnapmirrorInfo Query
		{
			get { return QueryField; }
			// Every relationship matching this query is initialized across the call chain. A broad
			// query can start many transfers at once.
			set { QueryField = value; }
		}

		///<summary>
		///When this element is set to &lt;code&gt;true&lt;/code&gt;, the list of
		///snapmirror records that could not be initialized are returned
		///in the output element &lt;code&gt;failure-list&lt;/code&gt;. The
		///default value is &lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList
		{
			get { return ReturnFailureListField; }
			set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
		}

		///<summary>
		///When this element is set to &lt;code&gt;true&lt;/code&gt;, the list of
		///snapmirror records that are initialized successfully are
		///returned in the output element &lt;code&gt;success-list&lt;/code&gt;.
		///The default value is &lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList
		{
			get { return ReturnSuccessListField; }
			set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
		}

		///<summary>
		///The Snapshot copy to use for the transfer, overriding the one
		///chosen by the source endpoint. Use with caution. Using an
		///incorrect Snapshot copy may lead to data loss or unavailability.
		/// </summary>
		[System.Xml.Serialization.XmlElement("source-snapshot")]
		public string SourceSnapshot
		{
			get { return SourceSnapshotField; }
			// This overrides the copy chosen by the source endpoint. Leave it null unless a
			// specific copy is required, since a wrong copy can lose data.
			set { SourceSnapshotField = value; }
		}

		///<summary>
		///Tag used to control which snapmirrors to skip over for
		///initialization. This is obtained from an earlier call to this
		///iterative method and is used when the caller wants to initialize
		///the snapmirrors in multiple small iterations.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			// Leave this null on the first call. Later calls take NextTag from the previous
			// result.
			set { TagField = value; }
		}

		///<summary>
		///Controls the transfer scheduler priority for this operation.
		///This is used to prioritize requests within the transfer queue.
		///The default is "normal".
		/// </summary>
		[System.Xml.Serialization.XmlElement("transfer-priority")]
		public string TransferPriority
		{
			get { return TransferPriorityField; }
			// The value is sent as given text. Null leaves the element out, and the server then
			// uses "normal".
			set { TransferPriorityField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class SnapmirrorInitializeIterResult : ApiResult
	{
		private SnapmirrorInitializeIterInfo[] FailureListField;
		private string NextTagField;
		private Nullable<long> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private Nullable<long> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private SnapmirrorInitializeIterInfo[] SuccessListField;

		///<summary>
		///List of snapmirror records that could not be initialized.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("snapmirror-initialize-iter-info")]
		[System.Xml.Serialization.XmlArray("failure-list")]
		public SnapmirrorInitializeIterInfo[] FailureList
		{
			get { return FailureListField; }
			// This stays null unless the request set ReturnFailureList to true. The count comes in
			// NumFailed.
			set { FailureListField = value; }
		}

		///<summary>
		///Tag to expedite the next call to this iterative API. Use it in
		///the &lt;tag&gt; element of the next call to this API.
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]
		public string NextTag
		{
			get { return NextTagField; }
			// Keep calling while this is non-null. A null value means no relationships remain.
			set { NextTagField = value; }
		}

		///<summary>
		///The number of snapmirrors that could not be initialized.
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-failed")]
		public Nullable<long> NumFailed
		{
			get { return NumFailedField; }
			// XmlSerializer sets this through the setter, so NumFailedSpecified is true only when
			// num-failed was present.
			set { NumFailedField = value; NumFailedSpecified = true; }
		}

		///<summary>
		///The number of snapmirrors that are initialized successfully.
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-succeeded")]
		public Nullable<long> NumSucceeded
		{
			get { return NumSucceededField; }
			set { NumSucceededField = value; NumSucceededSpecified = true; }
		}

		///<summary>
		///List of snapmirrors that are initialized successfully.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("snapmirror-initialize-iter-info")]
		[System.Xml.Serialization.XmlArray("success-list")]
		public SnapmirrorInitializeIterInfo[] SuccessList
		{
			get { return SuccessListField; }
			// This stays null unless the request set ReturnSuccessList to true.
			set { SuccessListField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

}
