namespace GaldaLor.Filer.Vserver.Job
{
  using global::System.Xml.Serialization;

  [XmlRoot("job-stop-iter")]
  public partial class JobStopIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Job.JobStopIterResult>
  {
    private bool? ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private long? MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Job.JobInfo QueryField;
    private bool? ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private bool? ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    /// <summary>
    /// <attribute, continue on failure, 0 - No, default: false>
    ///
    /// If true, job stopping will continue after any failures. Default
    /// is false.
    ///
    /// </summary>
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure
    {
      get
      {
        return this.ContinueOnFailureField;
      }
      set
      {
        this.ContinueOnFailureField = value;
    // With the default of false, stopping halts at the first failure. Assigning false explicitly
    // still raises ContinueOnFailureSpecified.
    this.ContinueOnFailureSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, max failure count, 0 - No>
    ///
    /// This optional integer can be used to limit the number of failures
    /// returned in this query.
    ///
    /// </summary>
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount
    {
      get
      {
        return this.MaxFailureCountField;
      }
      set
      {
        this.MaxFailureCountField = value;
    // This caps only the failures reported, not the jobs stopped. Any assignment raises
    // MaxFailureCountSpecified.
    this.MaxFailureCountSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, max records, 0 - No, default: 20>
    ///
    /// This optional integer can be used to limit the number of entries
    /// (failures and successes) returned and thus the size of the records
    /// returned.
    ///
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords
    {
      get
      {
        return this.MaxRecordsField;
      }
      set
      {
        this.MaxRecordsField = value;
    // The default is 20 entries per call. For example, 45 matching jobs take three calls of 20, 20
    // and 5, each continued through NextTag.
    this.MaxRecordsSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, query, 0 - Yes>
    ///
    /// This query will be used to identify records to match.  Only
    /// jobs with an id element and all of its key children will be possibly matched by this query.
    /// This query should not be an empty job info element.
    ///
    /// </summary>
    [XmlElement("query")]
    public GaldaLor.Filer.Vserver.Job.JobInfo Query
    {
      get
      {
        return this.QueryField;
      }
      set
      {
        // This is required and must not be an empty JobInfo. Set the id element and its key
        // children, because only jobs keyed that way can match.
        this.QueryField = value;
      }

    }

    /// <summary>
    /// <attribute, return failure list, 0 - No, default: false>
    ///
    /// Possible values:
    /// <ul>
    /// <li> "true" - If true, failure list will be returned as part of result. </li>
    /// <li> "false" - If false, empty list will be returned as part of result. </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList
    {
      get
      {
        return this.ReturnFailureListField;
      }
      set
      {
        this.ReturnFailureListField = value;
    // FailureList comes back populated only when this is true. Any assignment raises
    // ReturnFailureListSpecified.
    this.ReturnFailureListSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, return success list, 0 - No, default: false>
    ///
    /// Possible values:
    /// <ul>
    /// <li> "true" - If true, success list will be returned as part of result. </li>
    /// <li> "false" - If false, empty list will be returned as part of result. </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList
    {
      get
      {
        return this.ReturnSuccessListField;
      }
      set
      {
        this.ReturnSuccessListField = value;
    // SuccessList comes back populated only when this is true. Any assignment raises
    // ReturnSuccessListSpecified.
    this.ReturnSuccessListSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, tag, 0 - No>
    ///
    /// If set, this operator will stop to the first job after the specified job name
    /// and key. The first value may be obtained using
    /// <code>job-stop-get-iter</code> and
    /// subsequent ones from the
    /// returned <code>next-tag</code> value.
    ///
    /// </summary>
    [XmlElement("tag")]
    public string Tag
    {
      get
      {
        return this.TagField;
      }
      set
      {
        // Leave null on the first call. After that, pass in the NextTag of the previous result.
        this.TagField = value;
      }

    }

  } // JobStopIter

  [XmlRoot("results")]
  public partial class JobStopIterResult : GaldaLor.ApiResult
  {
    private GaldaLor.Filer.Vserver.Job.JobStopIterInfo[] FailureListField;
    private string NextTagField;
    private long? NumFailedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private long? NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private GaldaLor.Filer.Vserver.Job.JobStopIterInfo[] SuccessListField;
    /// <summary>
    /// <attribute, failure list, 0 - No>
    ///
    /// List of jobs that failed to stop.
    /// Only returned if return-failure-list value is set to true.
    ///
    /// </summary>
    [XmlArrayItem("job-stop-iter-info")]
    [XmlArray("failure-list")]
    public GaldaLor.Filer.Vserver.Job.JobStopIterInfo[] FailureList
    {
      get
      {
        return this.FailureListField;
      }
      set
      {
        // This is empty unless ReturnFailureList was true, and it may be null, so check it before
        // iterating.
        this.FailureListField = value;
      }

    }

    /// <summary>
    /// <attribute, next tag, 0 - No>
    ///
    /// Tag to use to get the next set of entries in a subsequent call.
    ///
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag
    {
      get
      {
        return this.NextTagField;
      }
      set
      {
        // Copy this value into Tag on the next JobStopIter to continue. Stop once it is absent.
        this.NextTagField = value;
      }

    }

    /// <summary>
    /// <attribute, num failed, 0 - No>
    ///
    /// Number of job stop failures in this response.
    ///
    /// </summary>
    [XmlElement("num-failed")]
    public long? NumFailed
    {
      get
      {
        return this.NumFailedField;
      }
      set
      {
        this.NumFailedField = value;
    // This counts failures in this response only, not across pages. Sum it over every call for a
    // total.
    this.NumFailedSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, num succeeded, 0 - No>
    ///
    /// Number of job stop successes in this response.
    ///
    /// </summary>
    [XmlElement("num-succeeded")]
    public long? NumSucceeded
    {
      get
      {
        return this.NumSucceededField;
      }
      set
      {
        this.NumSucceededField = value;
    // This counts successes in this response only. Sum it over every call for a total.
    this.NumSucceededSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, success list, 0 - No>
    ///
    /// List of jobs that were successfully stopped.
    /// Only returned if return-success-list value is set to true.
    ///
    /// </summary>
    [XmlArrayItem("job-stop-iter-info")]
    [XmlArray("success-list")]
    public GaldaLor.Filer.Vserver.Job.JobStopIterInfo[] SuccessList
    {
      get
      {
        return this.SuccessListField;
      }
      set
      {
        // This is empty unless ReturnSuccessList was true, and it may be null.
        this.SuccessListField = value;
      }

    }

  } // JobStopIterResult

  [XmlRoot("job-private-soft-pause-iter-info")]
  public partial class JobPrivateSoftPauseIterInfo : GaldaLor.NaSerializable
  {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private GaldaLor.Filer.Vserver.Job.JobInfo JobPrivateKeyField;
    /// <summary>
    /// <attribute, error code, 0 - Yes>
    ///
    /// Error code in case of error
    ///
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode
    {
      get
      {
        return this.ErrorCodeField;
      }
      set
      {
        // Null means no error-code element was present. Any assignment raises ErrorCodeSpecified.
        this.ErrorCodeField = value;
    this.ErrorCodeSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, error message, 0 - Yes>
    ///
    /// Error message in case of error
    ///
    /// </summary>
    [XmlElement("error-message")]
    public string ErrorMessage
    {
      get
      {
        return this.ErrorMessageField;
      }
      set
      {
        // This is meant to be read together with ErrorCode.
        this.ErrorMessageField = value;
      }

    }

    /// <summary>
    /// <attribute, job private key, 0 - Yes, PrivateKey: [id-> job_id], [name->name], [vserver->vserver_name], [lun-index->lun_index], [job_type]>
    ///
    /// In case the job key is invalid or cannot be found, only the
    /// "job-id" sub-element may be used to set the ID of the job
    /// that could not be stopped.
    ///
    /// </summary>
    [XmlElement("job-private-key")]
    public GaldaLor.Filer.Vserver.Job.JobInfo JobPrivateKey
    {
      get
      {
        return this.JobPrivateKeyField;
      }
      set
      {
        // When the job key is invalid, only job-id may be filled in here, so don't expect name,
        // vserver or lun-index.
        this.JobPrivateKeyField = value;
      }

    }

  } // JobPrivateSoftPauseIterInfo
}
