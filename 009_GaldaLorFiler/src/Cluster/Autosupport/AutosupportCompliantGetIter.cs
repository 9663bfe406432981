using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    /// <summary>
    /// Returns Autosupport compliance monitor information.
    /// </summary>
    [Serializable()]
    [XmlRoot("autosupport-compliant-get-iter")]
    public class AutosupportCompliantGetIter: NaApi<AutosupportCompliantGetIterResult> {
        /// <summary>
        /// Long, like the download get-iter. Keep the caller's page-size variable the same width.
        /// </summary>
        private System.Nullable<long> maxRecords;
        
        /// <summary>
        /// Left out of the request when null, so all fields of each compliance record come back.
        /// </summary>
        [XmlElement("desired-attributes")]
        public AutosupportCompliantInfo DesiredAttributes { get; set; }
        
        /// <summary>
        /// The maximum number of records to return in this call. 
		///             Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return maxRecords; }
            // The flag follows assignment, so the max-records element is written only after
            // MaxRecords has been set.
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        
        /// <summary>
        /// Null sends no query element, so every compliance record is listed.
        /// </summary>
        [XmlElement("query")]
        public AutosupportCompliantInfo Query { get; set; }
        
        /// <summary>
        /// Tag from a previous call that indicates where 
		///             to proceed in listing.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
        
        /// <summary>
        /// Indicates whether element MaxRecords is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxRecordsSpecified;
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Cluster.Autosupport.AutosupportCompliantGetIter"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class AutosupportCompliantGetIterResult: ApiResult {
        
        /// <summary>
        /// Null when no attributes-list element came back. An empty page therefore does not yield a
        /// zero-length array.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("autosupport-compliant-info")]
        public AutosupportCompliantInfo[] AttributesList { get; set; }
        
        /// <summary>
        /// Next tag that starts where the next 'get-iter' call will get started from. Can be given in future 'get-iter' call to proceed in listing.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// Number of records that are returned in this call.
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords { get; set; }
        
    }
}
