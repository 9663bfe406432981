namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Results from call to function LunStatsGetIter
    /// Possible errors: 
    ///  0: Success
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunStatsGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// This is null when the reply has no attributes-list element. It is an empty array when
        /// the element is present but holds no items, so handle both cases.
        /// </summary>
        private LunStatsInfo[] AttributesListField;
        
        /// <summary>
        /// Pass NextTag back as LunStatsGetIter.Tag. A null NextTag means every record has been
        /// returned and the loop should stop.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// This is the total number of records being tracked, not the size of this page.
        /// AttributesList.Length gives the page size.
        /// </summary>
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Information about the statistics of LUNs
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItem("lun-stats-info")]
        public LunStatsInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next LUN in the response. Use this tag in the following iteration of the operation to get the next set of stats. If the tag is equal to NULL then all the instances have been returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Returns the total number of statistics records that are currently being tracked.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
