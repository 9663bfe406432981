using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Job
{

    
    /// <summary>
	/// This type describes a job schedule time interval.
	/// </summary>
	[XmlRoot("job-schedule-interval-destroy-iter-info")]
	public partial class JobScheduleIntervalDestroyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private JobScheduleIntervalInfo JobScheduleIntervalKeyField;
		/// <summary XmlName="error-code">
		/// The ZAPI error code.
		/// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            // Per-item entry of a destroy-iter reply. ErrorCode and ErrorMessage apply to the
            // interval schedule named in JobScheduleIntervalKey. Assigning marks the code
            // specified.
            get { 
                return ErrorCodeField; 
            } 
            set { 
                ErrorCodeField = value; 
                ErrorCodeSpecified = true; 
            }
        }
		/// <summary XmlName="error-message">
		/// The error message associated with the ZAPI error code.
		/// </summary>
		[XmlElement("error-message")]
		public string ErrorMessage {
			get {
				return ErrorMessageField ;
			}
			set { 
				ErrorMessageField = value; 
			} 
		}

		/// <summary XmlName="job-schedule-interval-key">
		/// A job schedule time interval object.
		/// </summary>
		[XmlElement("job-schedule-interval-key")]
		public JobScheduleIntervalInfo JobScheduleIntervalKey {
			// Identifies which interval schedule the error fields refer to.
			get {
				return JobScheduleIntervalKeyField ;
			}
			set { 
				JobScheduleIntervalKeyField = value; 
			} 
		}

	}

    
    /// <summary>
	/// This type describes a job schedule.
	/// </summary>
	[XmlRoot("job-schedule-info")]
	public partial class JobScheduleInfo : NaSerializable
    {
		private string JobScheduleDescriptionField;
		private string JobScheduleNameField;
		private string JobScheduleTypeField;

		/// <summary XmlName="job-schedule-description">
		/// A short description of the job schedule.
		/// </summary>
		[XmlElement("job-schedule-description")]
		public string JobScheduleDescription {
			get {
				return JobScheduleDescriptionField ;
			}
			set { 
				JobScheduleDescriptionField = value; 
			} 
		}

		/// <summary XmlName="job-schedule-name">
		/// The name of the job schedule.
		/// </summary>
		[XmlElement("job-schedule-name")]
		public string JobScheduleName {
			get {
				return JobScheduleNameField ;
			}
			set { 
				JobScheduleNameField = value; 
			} 
		}

		/// <summary XmlName="job-schedule-type">
		/// Define if the job schedule is of type cron or interval. Use the API job-schedule-cron-get
		/// to retrieve the cron details of the schedule. Use the API job-schedule-interval-get to
		/// retrieve the interval details of the schedule.
		/// 
		/// Possible values:
		/// <ul>
		/// <li> "cron" - This job schedule is of cron type. 
		/// <li> "interval" - This job schedule is of interval type. 
		/// <li> "cluster-update" - This job schedule is of cluster-update type. 
		/// </ul>
		/// </summary>
		[XmlElement("job-schedule-type")]
		public string JobScheduleType {
			// Details of 'cron' and 'interval' schedules come from job-schedule-cron-get and
			// job-schedule-interval-get. 'cluster-update' is a third possible value, so do not
			// treat this as a two-way choice.
			get {
				return JobScheduleTypeField ;
			}
			set { 
				JobScheduleTypeField = value; 
			} 
		}

	}

    
    /// <summary>
	/// This type describes a private job.
	/// </summary>
	[XmlRoot("job-private-soft-pause-iter-info")]
	public partial class JobPrivateSoftPauseIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private JobInfo JobPrivateKeyField;
		/// <summary XmlName="error-code">
		/// The ZAPI error code.
		/// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            // Per-item entry of a soft-pause iter reply. The error fields apply to the job given
            // in JobPrivateKey.
            get { 
                return ErrorCodeField; 
            } 
            set { 
                ErrorCodeField = value; 
                ErrorCodeSpecified = true; 
            }
        }
		/// <summary XmlName="error-message">
		/// The error message associated with the ZAPI error code.
		/// </summary>
		[XmlElement("error-message")]
		public string ErrorMessage {
			get {
				return ErrorMessageField ;
			}
			set { 
				ErrorMessageField = value; 
			} 
		}

		/// <summary XmlName="job-private-key">
		/// A private job object.
		/// </summary>
		[XmlElement("job-private-key")]
		public JobInfo JobPrivateKey {
			// Typed as JobInfo, the same shape that JobCompletedGetIter returns.
			get {
				return JobPrivateKeyField ;
			}
			set { 
				JobPrivateKeyField = value; 
			} 
		}

	}
    #region JobCompletedGetIter

	/// <summary>
	/// $KEYWORDS=job-completed-get-iter "job-completed-get-iter and aliases JobCompletedGetIter" $PRIORITY="701"
	/// </summary>
	[XmlRoot("job-completed-get-iter")]
	public partial class JobCompletedGetIter : NaApi<JobCompletedGetIterResult>
	{
		private JobInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private JobInfo QueryField;
		private string TagField;
		/// <summary XmlName="desired-attributes">
		/// Specify the attributes that should be returned.
		/// If not present, all attributes for which information is available
		/// will be returned. If present, only the desired attributes for which information
		/// is available will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("desired-attributes")]
		public JobInfo DesiredAttributes {
			// Field mask of JobInfo. Only the fields assigned here are returned.
			get {
				return DesiredAttributesField ;
			}
			set { 
				DesiredAttributesField = value; 
			} 
		}

		/// <summary XmlName="max-records">
		/// The maximum number of records to return in this call.  Default: 20
		/// <para>Attributes: !required</para></summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { 
                return MaxRecordsField; 
            } 
            set { 
                MaxRecordsField = value; 
                // The cluster defaults to 20 when this is not sent. Assigning marks it specified,
                // so the value is then always sent.
                MaxRecordsSpecified = true; 
            }
        }
		/// <summary XmlName="query">
		/// A query that specifies which objects to return.
		/// A query could be specified on any number of attributes in the job-info.
		/// All job-info objects matching the query up to a maximum of
		/// <code>max-records</code> will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("query")]
		public JobInfo Query {
			// JobInfo used as a filter template. Only completed jobs matching the assigned fields
			// are listed.
			get {
				return QueryField ;
			}
			set { 
				QueryField = value; 
			} 
		}

		/// <summary XmlName="tag">
		/// Tag from a previous job-completed-get-iter API. Job-completed-get-iter APIs are
		/// of type iterator, meaning all info associated with the query may not be
		/// returned in one API. In this case, ONTAP will return a <next-tag</code>
		/// in the output which should be placed in a subsequent
		/// job-completed-get-iter API call. Once all records have been
		/// returned, <next-tag</code> will no longer be returned in the
		/// output.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("tag")]
		public string Tag {
			// Null on the first call, then the previous result's NextTag. Stop once NextTag comes
			// back absent.
			get {
				return TagField ;
			}
			set { 
				TagField = value; 
			} 
		}
		
        /// <summary>
        /// Request for job-completed-get-iter. One call returns at most MaxRecords jobs.
        /// </summary>
        public JobCompletedGetIter()
        { }
	}

	/// <summary>
	/// Results structure returned by job-completed-get-iter.
	/// </summary>
	[XmlRoot("results")]
	public partial class JobCompletedGetIterResult : GaldaLor.ApiResult
	{
		private JobInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary XmlName="attributes-list">
		/// Attributes are the job-info objects returned by the iterator.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("job-info")]
		public JobInfo[] AttributesList {
			// Reads as null when the reply has no attributes-list element.
			get {
				return AttributesListField ;
			}
			set {
				AttributesListField = value;
			}
		}
		/// <summary XmlName="next-tag">
		/// The value to use as the tag to all subsequent
		/// job-completed-get-iter APIs.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return NextTagField ;
			}
			set {
				NextTagField = value;
			}
		}
		/// <summary XmlName="num-records">
		/// Number of records returned in the output. If num-records is 0, there
		/// are no more objects to return, and next-tag will be empty.
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords {
			// 0 means the listing is finished.
			get {
				return NumRecordsField ;
			}
			set {
				NumRecordsField = value;
			}
		}
		
	}
	#endregion
}
