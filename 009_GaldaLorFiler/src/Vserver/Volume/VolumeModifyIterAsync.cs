using System;

namespace GaldaLor.Filer.Vserver.Volume
{
	using System = global::System;
	//*Multiple iterations* An asynchronous iterative method to modify the attributes that are specified in the input. The caller specifies the list of volumes. Whenfed into the input element "max-records", this method establishes an upper bound on the number of volumes that are modified before returning. Whenever more volumes remain to be modified before the method can return,the method also returns a tag in the output element "next-tag". The caller can specify that tag in the input element "tag" in a subsequent call.
	[System.Xml.Serialization.XmlRoot("volume-modify-iter-async")]
	public partial class VolumeModifyIterAsync : NaApi<VolumeModifyIterAsyncResult>
	{
		private VolumeAttributes AttributesField;
		private Nullable<bool> ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<long> MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VolumeAttributes QueryField;
		private Nullable<bool> ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string TagField;
		///<summary>
		///Attributes that you want to set for the volume.
		/// </summary>
		[System.Xml.Serialization.XmlElement("attributes")]
		public VolumeAttributes Attributes
		{
			// Query picks the volumes and Attributes holds the new values. Both have the same
			// type, so swapping them would search on the new values and write the search terms. A
			// null reference leaves the element out.
			get { return AttributesField; }
			set { AttributesField = value; }
		}

		///<summary>
		///When this element is set to &lt;code&gt;true&lt;/code&gt;, the API
		///continues the current iteration, regardless of any errors
		///encountered. When set to &lt;code&gt;false&lt;/code&gt;, the API
		///stops the current iteration when an error is encountered. The
		///default is &lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure
		{
			get { return ContinueOnFailureField; }
			// Any assignment, even null, sets the Specified flag. XmlSerializer reads that flag to
			// decide whether to write continue-on-failure. If the property is never assigned, the
			// element is left out and the server default of false applies.
			set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
		}

		///<summary>
		///The valid iterative input constraint for the "failure-count"
		///output element. The iterative method is stopped when the number
		///of failures exceeds the max-failure-count value. This value is
		///optionally specified only when you specify the true .Input
		///parameter continue-on-failure
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-failure-count")]
		public Nullable<long> MaxFailureCount
		{
			get { return MaxFailureCountField; }
			// This only matters when ContinueOnFailure is true. The stop rule is "exceeds", so a
			// value of 3 lets three failures pass and stops at the fourth.
			set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
		}

		///<summary>
		///Maximum number of volumes to modify per
		///invocation of the API. If this value is not specified, a system
		///default, as determined by the server, is used. The maximum
		///supported value is 10000.
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]
		public Nullable<long> MaxRecords
		{
			get { return MaxRecordsField; }
			// This caps the batch at no more than 10000. With 25,000 matching volumes and 10000
			// here, the work spans three calls of 10000, 10000 and 5000, linked through Tag.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///<summary>
		///Query used to identify the volumes to modify.
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]
		public VolumeAttributes Query
		{
			get { return QueryField; }
			set { QueryField = value; }
		}

		///<summary>
		///When this element is set to &lt;code&gt;true&lt;/code&gt;, the list of
		///volumes that could not be modified are returned in the output
		///element &lt;code&gt;failure-list&lt;/code&gt;. The default value is
		///&lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList
		{
			get { return ReturnFailureListField; }
			set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
		}

		///<summary>
		///When this element is set to &lt;code&gt;true&lt;/code&gt;, the list of
		///volumes that are modified successfully are returned in the
		///output element &lt;code&gt;success-list&lt;/code&gt;. The default
		///value is &lt;code&gt;false&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList
		{
			get { return ReturnSuccessListField; }
			set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
		}

		///<summary>
		///Tag used to control which volumes to skip over for modification.
		///This is obtained from an earlier call to this iterative method
		///and is used when the caller wants to modify the volumes in
		///multiple small iterations.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			// Leave this null on the first call. Each later call takes NextTag from the previous
			// result.
			set { TagField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class VolumeModifyIterAsyncResult : ApiResult
	{
		private VolumeModifyIterAsyncInfo[] FailureListField;
		private string NextTagField;
		private Nullable<long> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private Nullable<long> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private VolumeModifyIterAsyncInfo[] SuccessListField;

		///<summary>
		///List of volumes that could not be modified.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("volume-modify-iter-async-info")]
		[System.Xml.Serialization.XmlArray("failure-list")]
		public VolumeModifyIterAsyncInfo[] FailureList
		{
			// This stays null unless the request set ReturnFailureList to true. The count itself
			// comes in NumFailed.
			get { return FailureListField; }
			set { FailureListField = value; }
		}

		///<summary>
		///Tag to expedite the next call to this iterative API. Use it in
		///the &lt;tag&gt; element of the next call to this API.
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]
		public string NextTag
		{
			// Keep calling while this is non-null. It is returned only while volumes remain to be
			// modified, so its absence ends the chain.
			get { return NextTagField; }
			set { NextTagField = value; }
		}

		///<summary>
		///The number of volumes that could not be modified.
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-failed")]
		public Nullable<long> NumFailed
		{
			get { return NumFailedField; }
			// XmlSerializer fills this through the setter, so NumFailedSpecified is true only when
			// the reply carried num-failed.
			set { NumFailedField = value; NumFailedSpecified = true; }
		}

		///<summary>
		///The number of volumes that are modified successfully.
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-succeeded")]
		public Nullable<long> NumSucceeded
		{
			get { return NumSucceededField; }
			set { NumSucceededField = value; NumSucceededSpecified = true; }
		}

		///<summary>
		///List of volumes that are modified successfully.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("volume-modify-iter-async-info")]
		[System.Xml.Serialization.XmlArray("success-list")]
		public VolumeModifyIterAsyncInfo[] SuccessList
		{
			// This stays null unless the request set ReturnSuccessList to true.
			get { return SuccessListField; }
			set { SuccessListField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

}
