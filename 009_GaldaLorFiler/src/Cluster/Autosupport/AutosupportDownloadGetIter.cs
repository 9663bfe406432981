using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    /// <summary>
    /// Returns autosupport download jobs.
    /// </summary>
    [Serializable()]
    [XmlRoot("autosupport-download-get-iter")]
    public class AutosupportDownloadGetIter: NaApi<AutosupportDownloadGetIterResult> {
        /// <summary>
        /// Long here, unlike the int MaxRecords of the giveback status request.
        /// </summary>
        private System.Nullable<long> maxRecords;
        
        /// <summary>
        /// Null objects are left out of the request, so unset DesiredAttributes and Query return
        /// all fields of every download job.
        /// </summary>
        [XmlElement("desired-attributes")]
        public AutosupportDownloadInfo DesiredAttributes { get; set; }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords {
            get { return maxRecords; }
            // Leaving MaxRecords unassigned sends no max-records element, and the server default
            // of 20 then applies.
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        
        /// <summary>
        /// To fetch the next page, copy NextTag from the previous result into Tag. A null Tag sends
        /// no tag element, so the listing starts from the beginning.
        /// </summary>
        [XmlElement("query")]
        public AutosupportDownloadInfo Query { get; set; }
        
        /// <summary>
        /// Tag from a previous call that indicates where to proceed in
		///             listing.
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
    /// Element of <see cref="GaldaLor.Filer.Cluster.Autosupport.AutosupportDownloadGetIter"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class AutosupportDownloadGetIterResult: ApiResult {
        
        /// <summary>
        /// Null when no attributes-list element came back. NumRecords in this result has no
        /// Specified flag, so its null alone marks the element as absent.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("autosupport-download-info")]
        public AutosupportDownloadInfo[] AttributesList { get; set; }
        
        /// <summary>
        /// Next tag that starts where the next 'get-iter' call will get started from. Can be given in future 'get-iter' call to proceed in listing.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// Number of records returned in this call.
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords { get; set; }
        
    }
}
