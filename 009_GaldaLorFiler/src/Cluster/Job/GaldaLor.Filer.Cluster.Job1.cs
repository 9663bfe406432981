namespace GaldaLor.Filer.Cluster.Job
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Deletes a set of cron-type entries fully specified by the user.
	/// <para>
	/// The same restrictions and concerns pertaining to job schedule cron destroy apply to
	/// this API. The difference is that this API performs multiple deletion operations in
	/// one call. By default, if a request to delete any entry fails, no more entries will be
	/// deleted.
	/// </para><para>
	/// If 'return-failure-list' is not set to 'false', the failure list will contain any
	/// entries that could not be deleted and the reason. If 'return-success-list' is not set
	/// to 'false', the success list will contain entries that were actually deleted by the
	/// call.
	/// </para><para>
	/// If 'continue-on-failure' is set to 'true' and 'return-failure-list' is not set to
	/// 'false', then all user specified cron-entries that could not be deleted will be
	/// returned.
	/// </para>
	/// </summary>
	[XmlRoot("job-schedule-cron-destroy-iter")]
	public partial class JobScheduleCronDestroyIter : NaApi<JobScheduleCronDestroyIterResult>
	{
		private bool? continueOnFailure;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? maxFailureCount;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private bool? returnFailureList;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? returnSuccessList;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		///<summary>
		/// If set to 'true' will cause the API to continue to delete cron-type entries
		/// specified even if errors are encountered while deleting other cron-type entries.
		/// Default is 'false' or to terminate on first error. See 'max-failure-count'
		/// parameter also.
		///</summary>
		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure
		{
			// Only true makes the server keep deleting after an error. Left unset, the first
			// failure ends the batch.
			get { return this.continueOnFailure;}
			// Setting marks ContinueOnFailureSpecified so the element is written, and this setter
			// does not clear the flag.
			set { this.continueOnFailure = value; ContinueOnFailureSpecified = true;}
		}

		///<summary>
		/// Sets the maximum number of failures allowed before terminating entry processing.
		/// Has no affect unless 'continue-on-failure' parameter is set to 'true'. Default is
		/// maximum possible value.
		///</summary>
		[XmlElement("max-failure-count")]
		public long? MaxFailureCount
		{
			// Ignored unless ContinueOnFailure is true. When unset, the server allows the maximum
			// possible count.
			get { return this.maxFailureCount;}
			// Any assignment, null included, flags the element for sending.
			set { this.maxFailureCount = value; MaxFailureCountSpecified = true;}
		}

		///<summary>
		/// Sets the maximum number of cron-type entries to delete in a single iteration.
		/// Default is 20, maximum is 128, and minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// Deletes at most 128 entries per call, half the 256 of the get-iter calls. Remaining
			// matches are reached by passing NextTag back as Tag.
			get { return this.maxRecords;}
			// Marks MaxRecordsSpecified. Values outside 1 to 128 are sent as given.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Cron-type entry(s) to delete.
		///</summary>
		[XmlElement("query")]
		public JobScheduleCronInfo Query
		{ get; set; }

		///<summary>
		/// Indicates whether the 'failure-list' is to be sent back. If not set, the default is
		/// to send back the 'failure-list' if present.
		///</summary>
		[XmlElement("return-failure-list")]
		public bool? ReturnFailureList
		{
			// False drops the failure list. Left unset, the server sends it whenever there are
			// failures.
			get { return this.returnFailureList;}
			// Setting marks the element as specified, so false is sent rather than omitted.
			set { this.returnFailureList = value; ReturnFailureListSpecified = true;}
		}

		///<summary>
		/// Indicates whether the 'success-list' is to be sent back. If not set, the default is
		/// to send back the 'success-list' if present.
		///</summary>
		[XmlElement("return-success-list")]
		public bool? ReturnSuccessList
		{
			// False drops the success list. Unset, the server sends it whenever entries were
			// deleted.
			get { return this.returnSuccessList;}
			// As with ReturnFailureList, the assignment itself makes the element appear in the
			// request.
			set { this.returnSuccessList = value; ReturnSuccessListSpecified = true;}
		}

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

	} // JobScheduleCronDestroyIter

	[XmlRoot("results")]
	public partial class JobScheduleCronDestroyIterResult : ApiResult
	{
		private long? numFailed;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? numSucceeded;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		///<summary>
		/// Only present when the number of records that could not be deleted is greater than
		/// zero.
		///</summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("job-schedule-cron-destroy-iter-info")]
		public JobScheduleCronDestroyIterInfo[] FailureList
		{ get; set; }

		///<summary>
		/// Tag value to be used to return more records in a subsequent iteration. Use this
		/// value the next time when invoking this API. A NULL value implies the API could not
		/// find any more records that match the supplied criteria. This value may become
		/// obsolete if underlying data is modified or reordered (perhaps by a different user).
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Number of cron-type entries that could not be deleted.
		///</summary>
		[XmlElement("num-failed")]
		public long? NumFailed
		{
			// When this is zero the failure-list element is absent, and XmlSerializer leaves
			// FailureList null. Check for null before iterating.
			get { return this.numFailed;}
			// XmlSerializer calls this setter while reading, so NumFailedSpecified also tells
			// whether the count was in the response.
			set { this.numFailed = value; NumFailedSpecified = true;}
		}

		///<summary>
		/// Number of cron-type entries that were successfully deleted.
		///</summary>
		[XmlElement("num-succeeded")]
		public long? NumSucceeded
		{
			// With continue-on-failure set, a batch of 20 with two errors reports 18 here and 2 in
			// NumFailed. SuccessList is null when this is zero.
			get { return this.numSucceeded;}
			// Set during deserialization, NumSucceededSpecified separates a missing count from
			// zero.
			set { this.numSucceeded = value; NumSucceededSpecified = true;}
		}

		///<summary>
		/// Only present when the number of records that were successfully deleted is greater
		/// than zero.
		///</summary>
		[XmlArray("success-list")]
		[XmlArrayItem("job-schedule-cron-destroy-iter-info")]
		public JobScheduleCronDestroyIterInfo[] SuccessList
		{ get; set; }
	} // JobScheduleCronDestroyIterResult

}
