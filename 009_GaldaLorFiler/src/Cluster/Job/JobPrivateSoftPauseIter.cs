namespace GaldaLor.Filer.Cluster.Job
{
    /// <summary>
    /// Pauses all of the jobs that satisfy a given query.
    /// Please note that this API is deprecated, and may be removed in
    /// a future release.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("job-private-soft-pause-iter")]
    public partial class JobPrivateSoftPauseIter : GaldaLor.NaApi<JobPrivateSoftPauseIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;

        /// <summary>
        /// Options are nullable so that an unset option is not the same as false. Left unset, the
        /// element stays out of the request.
        /// </summary>
        private bool? ContinueOnFailureField;

        private long? MaxFailureCountField;

        private long? MaxRecordsField;

        private JobInfo QueryField;

        private bool? ReturnFailureListField;

        private bool? ReturnSuccessListField;

        private string TagField;

        /// <summary>
        /// This API applies the soft pause operation to a batch
        /// of jobs.  It continues processing a batch on a failure only
        /// if this flag is true. The default is false.
        ///  
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get
            {
                return this.ContinueOnFailureField;
            }
            set
            {
                this.ContinueOnFailureField = value;
                // Assigning any value, null included, sets the Specified flag that decides whether
                // continue-on-failure is written. The setter never clears it again.
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// This API applies the soft pause operation to a batch of
        /// jobs.  It stops processing when "max-failure-count" number of operations
        /// have failed.
        ///  
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public long? MaxFailureCount
        {
            get
            {
                return this.MaxFailureCountField;
            }
            set
            {
                this.MaxFailureCountField = value;
                // For example, with max-failure-count 3 and continue-on-failure true, processing
                // stops once the third job has failed. With continue-on-failure false, it stops at
                // the first failure.
                this.MaxFailureCountSpecified = true;
            }
        }

        /// <summary>
        /// The maximum number of entries to process in this call.
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Limits the batch handled by this call; the remaining matches are reached by
                // sending next-tag back as tag. For example, 250 matching jobs with max-records
                // 100 take three calls: 100, 100 and 50.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// This API applies the soft pause operation to a batch of jobs that
        /// match all the field values provided in this input.
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public JobInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                // Every field set on the query must match. A null query writes no query element.
                this.QueryField = value;
            }
        }

        /// <summary>
        /// This API returns a list of jobs for which the soft pause
        /// operation failed. If this is set to "true", then the "num-failed" field
        /// will also be set.
        ///  
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public bool? ReturnFailureList
        {
            get
            {
                return this.ReturnFailureListField;
            }
            set
            {
                this.ReturnFailureListField = value;
                // Only when this is true are failure-list and num-failed filled in the result.
                this.ReturnFailureListSpecified = true;
            }
        }

        /// <summary>
        /// This API returns a list of jobs for which the soft pause
        /// operation succeeded.  If this is set to "true", then the "num-succeeded" field
        /// will also be set.
        ///  
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public bool? ReturnSuccessList
        {
            get
            {
                return this.ReturnSuccessListField;
            }
            set
            {
                this.ReturnSuccessListField = value;
                // Only when this is true are success-list and num-succeeded filled in the result.
                this.ReturnSuccessListSpecified = true;
            }
        }

        /// <summary>
        /// The tag from the last iteration of a query returned by a previous
        /// call to this API.
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                // Leave this null on the first call. On later calls, pass the NextTag of the
                // previous result unchanged.
                this.TagField = value;
            }
        }
    }

    /// <summary>
    /// The basic information returned for each job in this call.
    /// 
    /// Please note that this API is deprecated, and may be removed in
    /// a future release.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobPrivateSoftPauseIterResult : GaldaLor.ApiResult
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;

        /// <summary>
        /// A null FailureList or SuccessList means the list was not asked for or not returned. It
        /// does not mean that no jobs were affected.
        /// </summary>
        private JobPrivateSoftPauseIterInfo[] FailureListField;

        private string NextTagField;

        private long? NumFailedField;

        private long? NumSucceededField;

        private JobPrivateSoftPauseIterInfo[] SuccessListField;

        /// <summary>
        /// The list of jobs that failed with the problem codes in this call.
        /// This list is returned only if the "return-failure-list"
        /// flag is set to "true". 
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("job-private-soft-pause-iter-info")]
        public JobPrivateSoftPauseIterInfo[] FailureList
        {
            get
            {
                return this.FailureListField;
            }
            set
            {
                this.FailureListField = value;
            }
        }

        /// <summary>
        /// The tag value to be used on the next call to this API to retrieve
        /// more entries.  If all entries have been retrieved, then this field
        /// is not returned.
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                // A null value means every matching job has been handled, so iteration ends here.
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// The total number of jobs for which the soft pause
        /// operation failed in this iteration. This field is returned if the "return-failure-list"
        /// is set to "true".
        ///  
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public long? NumFailed
        {
            get
            {
                return this.NumFailedField;
            }
            set
            {
                this.NumFailedField = value;
                // Present only if return-failure-list was true. Null here does not mean zero
                // failures.
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The total number of jobs for which the soft pause
        /// operation succeeded in this iteration.
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded
        {
            get
            {
                return this.NumSucceededField;
            }
            set
            {
                this.NumSucceededField = value;
                // Like NumFailed, null here means the count was not returned, not that zero jobs
                // succeeded.
                this.NumSucceededSpecified = true;
            }
        }

        /// <summary>
        /// The list of jobs that succeeded.  This list is returned only if the
        /// "return-success-list" is set to "true".
        /// 
        /// Please note that this API is deprecated, and may be removed in
        /// a future release.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("job-private-soft-pause-iter-info")]
        public JobPrivateSoftPauseIterInfo[] SuccessList
        {
            get
            {
                return this.SuccessListField;
            }
            set
            {
                this.SuccessListField = value;
            }
        }
    }
}
