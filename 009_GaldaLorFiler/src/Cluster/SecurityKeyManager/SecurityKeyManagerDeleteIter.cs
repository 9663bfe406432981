namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Deletes the key manager details for the given query through ZAPI iterator.
    /// </summary>
    [XmlRootAttribute("security-key-manager-delete-iter")]
    public partial class SecurityKeyManagerDeleteIter : NaApi<GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerDeleteIterResult>
    {
        private global::System.Nullable<global::System.Boolean> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private global::System.Nullable<global::System.Int64> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<global::System.Int64> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo QueryField;
        private global::System.Nullable<global::System.Boolean> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private global::System.Nullable<global::System.Boolean> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private global::System.String TagField;
        /// <summary>
        /// If &lt;true&gt; (default), operation continues after an individual
        /// deletion fails and the failure is reported in the response. If &lt;false&gt;,
        /// the operation halts.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public System.Nullable<System.Boolean> ContinueOnFailure
        {
            // Assigning, even null, sets ContinueOnFailureSpecified. Leave it unassigned to keep
            // the element out and get the server default.
            get { return this.ContinueOnFailureField; }
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
        }

        /// <summary>
        /// The maximum number of failures to report in
        /// "failure-list". If there are more failures than
        /// specified, the field "next-tag" is set in the ZAPI output. The default
        /// value is 500. 
        /// </summary>
        [XmlElement("max-failure-count")]
        public System.Nullable<System.Int64> MaxFailureCount
        {
            // MaxFailureCount is Int64. With the default of 500, a run with 600 failures lists 500
            // and sets next-tag for the remaining 100.
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
        }

        /// <summary>
        /// Total number of security key manager delete-iter instances
        /// to process in one ZAPI call.
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<System.Int64> MaxRecords
        {
            // MaxRecords bounds one call. For example, 250 matches with MaxRecords 100 take three
            // calls, each sending the previous NextTag as Tag.
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// The query specifying which key manager deatils to delete.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo Query
        {
            // The fields set on this KeyManagerInfo select which records are deleted.
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// If &lt;true&gt; (default), the response contains the list of failures that
        /// occurred during the operation. If there were no failures, this
        /// element will be empty. If &lt;false&gt;, no list of failures is returned.
        /// </summary>
        [XmlElement("return-failure-list")]
        public System.Nullable<System.Boolean> ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            // With both list flags left at their defaults, the reply fills FailureList while
            // SuccessList stays null.
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
        }

        /// <summary>
        /// If &lt;true&gt;, the response contains the list of successful deletions.
        /// The default is &lt;false&gt;.  
        /// </summary>
        [XmlElement("return-success-list")]
        public System.Nullable<System.Boolean> ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// The tag that can be used for subsequent requests. This element should not contain any tokenized symbols
        /// or delimiters.
        /// </summary>
        [XmlElement("tag")]
        public System.String Tag
        {
            // Tag is null on the first call, then takes NextTag from the previous result.
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        public SecurityKeyManagerDeleteIter()
        {
        }
    }

    /// <summary>
    /// Results for "security-key-manager-delete-iter".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SecurityKeyManagerDeleteIterResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerDeleteIterInfo[] FailureListField;
        private global::System.String NextTagField;
        private global::System.Nullable<global::System.Int64> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<global::System.Int64> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerDeleteIterInfo[] SuccessListField;
        /// <summary>
        /// The list of security key manager deletion failures. This
        /// list contains the reason for each failure.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("security-key-manager-delete-iter-info")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerDeleteIterInfo[] FailureList
        {
            // FailureList and SuccessList use the same item name,
            // security-key-manager-delete-iter-info, so only the wrapper name tells them apart. An
            // absent wrapper gives null, and an empty one gives an empty array.
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// Tag for the next set of records, if there are more records to fetch.
        /// </summary>
        [XmlElement("next-tag")]
        public System.String NextTag
        {
            // A non-null NextTag means more records remain. Copy it into Tag on the next request.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// The number of instances from "failure-list" returned as the response to the ZAPI query.
        /// </summary>
        [XmlElement("num-failed")]
        public System.Nullable<System.Int64> NumFailed
        {
            // NumFailed counts entries in failure-list. When MaxFailureCount caps that list,
            // NumFailed can be lower than the failures that actually occurred.
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; this.NumFailedSpecified = true; }
        }

        /// <summary>
        /// The number of instances in "success-list" returned
        /// as the response to the ZAPI call.
        /// </summary>
        [XmlElement("num-succeeded")]
        public System.Nullable<System.Int64> NumSucceeded
        {
            // NumSucceeded counts entries in success-list, which is filled only when
            // ReturnSuccessList is true.
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
        }

        /// <summary>
        /// The list of security key manager deletion successes. This list contains the key manager details
        /// that were deleted in the operation.
        /// </summary>
        [XmlArrayItem("security-key-manager-delete-iter-info")]
        [XmlArray("success-list")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerDeleteIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public SecurityKeyManagerDeleteIterResult()
        {
        }
    }

}
