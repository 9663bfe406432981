namespace GaldaLor.Filer.Cluster.Autosupport {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API returns the iterated list of autosupport connectivity check status information including the check category, type, status, and error message (if any).
    /// </summary>

    [XmlRoot("autosupport-check-connectivity-iter")]
    public partial class AutosupportCheckConnectivityIter : global::GaldaLor.NaApi<AutosupportCheckConnectivityIterResult>
    {
        private AutosupportConnectivityCheckInfo DesiredAttributesField;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AutosupportConnectivityCheckInfo QueryField;
        private string TagField;

        [XmlElement("desired-attributes")]
        public AutosupportConnectivityCheckInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// If true, skips the check to see if there is already a check running, and runs another concurrent check. If "force" is not set, the check will only come back with results if there is no other check running for this SVM. Otherwise, it will come back and say that it couldn't run.
        /// </summary>
        
        [XmlElement("force")]
        public bool? Force {
            get { return ForceField; }
            // Any assignment flags ForceSpecified. Without true, a check already running for the
            // SVM makes this call report that it could not run instead of returning results.
            set { ForceField = value; ForceSpecified = true; }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // Same Specified rule. The default is 20 records per call.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public AutosupportConnectivityCheckInfo Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        /// <summary>
        /// Tag from a previous call to "autosupport-check-connectivity-iter".
        /// </summary>
        
        [XmlElement("tag")]
        public string Tag {
            get { return TagField; }
            // Feed the previous result's NextTag back here to page.
            set { TagField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AutosupportCheckConnectivityIter"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class AutosupportCheckConnectivityIterResult : global::GaldaLor.ApiResult
    {
        private AutosupportConnectivityCheckInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        [XmlArray("attributes-list")]
        [XmlArrayItem("autosupport-connectivity-check-info")]
        public AutosupportConnectivityCheckInfo[] AttributesList {
            // Items are AutosupportConnectivityCheckInfo, the same type as Query and
            // DesiredAttributes. Null when no list comes back.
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
            // Counts this page only.
            set { NumRecordsField = value; }
        }
    }
}
