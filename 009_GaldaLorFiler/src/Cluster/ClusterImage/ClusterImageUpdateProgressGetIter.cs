namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API returns current progress of NDU update. It displays phase of update, individual nodes present in the phase, whether the update of node is in progress or complete or if there is any failure and the reason for the failure.<br /><br />Note: Do not use this API to gain progress information during an update created with a software package that is set for <a href="DNFile.html#priming.concept">priming</a> on the desired version.
    /// </summary>

    [XmlRoot("cluster-image-update-progress-get-iter")]
    public partial class ClusterImageUpdateProgressGetIter : global::GaldaLor.NaApi<ClusterImageUpdateProgressGetIterResult>
    {
        private ClusterImageNduPhaseListInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterImageNduPhaseListInfo QueryField;
        private string TagField;

        /// <summary>
        /// Same type as the items in AttributesList, so it mirrors one progress record.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ClusterImageNduPhaseListInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // Any assignment, null included, flags MaxRecordsSpecified for XmlSerializer. Left
            // unset, the default of 20 applies, so 45 records take three calls returning 20, 20
            // and 5.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public ClusterImageNduPhaseListInfo Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        /// <summary>
        /// Tag from a previous call to "cluster-image-update-progress-get-iter".
        /// </summary>
        
        [XmlElement("tag")]
        public string Tag {
            get { return TagField; }
            // Copy the previous result's NextTag here to fetch the following page.
            set { TagField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ClusterImageUpdateProgressGetIter"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class ClusterImageUpdateProgressGetIterResult : global::GaldaLor.ApiResult
    {
        private ClusterImageNduPhaseListInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// A missing attributes-list leaves this null rather than empty, so check for null before
        /// iterating.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cluster-image-ndu-phase-list-info")]
        public ClusterImageNduPhaseListInfo[] AttributesList {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }
        
        /// <summary>
        /// Tag for next call
        /// </summary>
        
        [XmlElement("next-tag")]
        public string NextTag {
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        
        /// <summary>
        /// Number of records returned
        /// </summary>
        
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return NumRecordsField; }
            // Counts the records in this call, not the total matched.
            set { NumRecordsField = value; }
        }
    }

    /// <summary>
    /// Comments associated with phases, useful for more detailed description and real-time updates. Allows for clarification as often the information provided to a user within a phase is limited, and on its own may not offer sufficient information to resolve an issue.
    /// </summary>

    [XmlRoot("phase-comment-info")]
    public partial class PhaseCommentInfo : global::GaldaLor.NaSerializable
    {
        private string PostUpdateChecksPhaseCommentsField;
        private string UpdatePhaseCommentsField;
        private string ValidationPhaseCommentsField;

        [XmlElement("post-update-checks-phase-comments")]
        public string PostUpdateChecksPhaseComments {
            get { return PostUpdateChecksPhaseCommentsField; }
            // Each phase has its own comment string. Any of the three stays null when its element
            // is absent.
            set { PostUpdateChecksPhaseCommentsField = value; }
        }
        
        [XmlElement("update-phase-comments")]
        public string UpdatePhaseComments {
            get { return UpdatePhaseCommentsField; }
            set { UpdatePhaseCommentsField = value; }
        }
        
        [XmlElement("validation-phase-comments")]
        public string ValidationPhaseComments {
            get { return ValidationPhaseCommentsField; }
            set { ValidationPhaseCommentsField = value; }
        }
    }
}
