namespace GaldaLor.Filer.Cluster.Volume
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Modifies attributes of one or more FlexVol(TM) volumes. For examples see section 'Examples'.<br>
	///
	///Possible errors: 30924 - Volume owned by the Node Scoped Management Interface cannot be moved. Skipping volume [volume_name_string] in Vserver [text].\\, 30409 - The volume to be modified does not match the attributes specified with this request. Specify the volume name, Vserver, type and expiry time.\\, 180224 - Name lookup failed for [text] [text]. The volume manager service is not running on node [text].\\, 340504 - The command cannot be executed because one or more volumes in the Vserver are being mounted or unmounted. Retry the command when the operation on the volume is complete.\\, 340573 - Not executed because the %s command is already in progress on volume %s\\, 340580 - Command Failed. This command is not available for manual execution because the two sub volumes specifed in the parameter -compliance-clock-time-sub-volumes are not configured as members of the Snaplock Enterprise volume.\\, 340581 - Command failed because volume %s is not a valid volume.\\, 340581 - Command failed because volume %s is not a valid volume.\\, 340582 - Not executed because the %s command cannot be attempted on %s %s\\, 340589 - command failed because volume %s is not a SnapLock volume.\\, 340589 - command failed because volume %s is not a SnapLock volume.\\, 340590 - Command failed because volume type on %s should be the same.\\, 340593 - Not executed because the volume is not in a restricted or online state.\\, 340623 - Failing command because of incomplete auto-conversion brought on my main volume. Check syslog for details.\\, 340638 - move not needed because volume [text] is already on aggregate [text] that is in Vserver [text].\\, 340639 - move not needed because destination aggregate [text] is the same as the aggregate the volume is currently on.\\, 340642 - Operation not supported when volume is not hosting protocol endpoints.\\, 340645 - volume modify using this API is not supported, please use volume efficiency start -remove-accounting command to stop FSA tracking on volume %s\\, 340647 - Failing command because of incomplete auto-conversion of the main volume\\, 340646 - Failing command because of incomplete auto-conversion of the hidden sub volume.\\, 340650 - The operation is supported in a vsroot volume only\\, 343856 - A fastzero needs to be performed on the plex after a manual split. Exiting.\\, 346142 - The command cannot be executed because the volume %s can not be set online as its containing Vserver %s is in hibernation state.\\, 346179 - This operation is temporarily blocked on the volume. Reinitializing the volume failed because the link between the vserver root volume and its load-sharing or data protection mirror has gone down.\\, 47800 - Failing command because basic volume auto conversion is in progress. Retry the command after the conversion task is finished.\\, 4824 - The requested operation is not supported on this version of Data ONTAP. Data ONTAP must be at cluster mode to support this operation.
	///<p>Attributes: non-required, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("volume-modify-iter")]
	public partial class VolumeModifyIter : NaApi<VolumeModifyIterResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        /// <summary>
        /// Holds the new values. Only fields set here are meant to change on the volumes that Query
        /// selects.
        /// </summary>
        private VolumeAttributes AttributesField;
        private bool? ContinueOnFailureField;
        private long? MaxFailureCountField;
        private long? MaxRecordsField;
        /// <summary>
        /// Same VolumeAttributes type as Attributes but the opposite role: fields set here select
        /// volumes and may hold wildcards. Swapping the two modifies the wrong set of volumes.
        /// </summary>
        private VolumeAttributes QueryField;
        private bool? ReturnFailureListField;
        private bool? ReturnSuccessListField;
        private string TagField;
		
		/// <summary>
		///Attributes that will be modified on the volume(s) specified in the query parameter
		///</summary>
		[XmlElement("attributes")]
		public VolumeAttributes Attributes
		{
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
		}
		
		/// <summary>
		///If true, processing of work items continues even if an error is encountered. If false, processing stops upon encountering the first error. The default is false.
		///</summary>
		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure
		{
            get { return this.ContinueOnFailureField; }
            // The setter marks ContinueOnFailureSpecified. Left untouched, the element is not sent
            // and processing stops at the first error.
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true;}
		}
		
		/// <summary>
		///If specified, this element is used in conjuction with the continue-on-failure element to limit the number of failures allowed before interrupting processing and returning the error to the caller. If not defined, continue-on-failure will ignore all errors.
		///</summary>
		[XmlElement("max-failure-count")]
		public long? MaxFailureCount
		{
            get { return this.MaxFailureCountField; }
            // Only meaningful together with ContinueOnFailure true. Left unset, the element is
            // omitted and every failure is tolerated.
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true;}
		}
		
		/// <summary>
		///The input element that sets the maximum number of records retrieved by this call. If not provided, 20 records will be returned.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
            get { return this.MaxRecordsField; }
            // The default here is 20, not the 256 of the get-iter calls. With 50 matching volumes,
            // three calls cover 20, 20 and 10.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		///The query that specifies the volume(s) to be modified. The query uses volume attribute values. The object in the query follows the pattern of the object in the 'attribute' element, except that wildcard values can be specified in each attribute's fields to select ranges of values.
		///</summary>
		[XmlElement("query")]
		public VolumeAttributes Query
		{
            get { return this.QueryField; }
            set { this.QueryField = value; }
		}
		
		/// <summary>
		///List volume-ids were modify operation failed. The default value is true
		///</summary>
		[XmlElement("return-failure-list")]
		public bool? ReturnFailureList
		{
            get { return this.ReturnFailureListField; }
            // Both list flags default to true on the server. Setting them false shrinks replies
            // when a query touches many volumes, and the setter marks the flag as specified.
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true;}
		}
		
		/// <summary>
		///List volume-ids were modify operation was successful. The default value is true
		///</summary>
		[XmlElement("return-success-list")]
		public bool? ReturnSuccessList
		{
            get { return this.ReturnSuccessListField; }
            // Setting this marks ReturnSuccessListSpecified, so false is actually sent rather than
            // omitted.
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true;}
		}
		
		/// <summary>
		///The input element that specifies the number of objects to return from the current position of an inprogress API iteration. This element must be zero at the initial call to 'xxx-get-iter' or if the API iteration is complete.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
            get { return this.TagField; }
            // Null on the first call. For each further batch, pass the NextTag from the previous
            // reply.
            set { this.TagField = value; }
		}

	}

	[XmlRoot("results")]
	public partial class VolumeModifyIterResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        /// <summary>
        /// Both lists use volume-modify-iter-info items. A reply without failure-list or
        /// success-list leaves the array null, not empty, so check before iterating.
        /// </summary>
        private VolumeModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        private long? NumSucceededField;
        private VolumeModifyIterInfo[] SuccessListField;

		/// <summary>
		///The listing of the volume-ids that could not be modified
		///</summary>
		[XmlArray("failure-list")]
        [XmlArrayItem("volume-modify-iter-info")]
		public VolumeModifyIterInfo[] FailureList
		{
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
		}
		
		/// <summary>
		///The output element that specifies the number of objects to return on the next call. To cancel an in-progress iteration, set 'tag' to '0'.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
            // Send back as Tag to process the next batch of matching volumes.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
		}
		
		/// <summary>
		///Total number of volumes that failed the modify object operation
		///</summary>
		[XmlElement("num-failed")]
		public long? NumFailed
		{
            get { return this.NumFailedField; }
            // Unlike most result fields here, these setters also raise a Specified flag.
            // Deserialization goes through the setter, so the flag is set whenever the element is
            // present.
            set { this.NumFailedField = value; this.NumFailedSpecified = true;}
		}
		
		/// <summary>
		///Total number of volumes that were successfully modified
		///</summary>
		[XmlElement("num-succeeded")]
		public long? NumSucceeded
		{
            get { return this.NumSucceededField; }
            // Marks NumSucceededSpecified when set, in the same way as NumFailed.
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true;}
		}
		
		/// <summary>
		///The listing of the volume-ids that were successfully modified
		///</summary>
		[XmlArray("success-list")]
        [XmlArrayItem("volume-modify-iter-info")]
		public VolumeModifyIterInfo[] SuccessList
		{
            // Null when the reply carries no success-list element, so guard against null before
            // looping.
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
		}
	}
}
