/*
 * Defines the request and response pair for the lun-snap-usage-list-info call. The request names a
 * volume and a snapshot as two string elements. The response, bound through the NaApi generic
 * argument and rooted at results, returns LunSnapUsageLunInfo records. They sit under a
 * lun-snap-usage-luns wrapper, with one lun-snap-usage-lun-info child per record.
 */
namespace GaldaLor.Filer.Lun {
    using System = global::System;
    
    
    /// <summary>Request class for lun-snap-usage-list-info</summary>
    /// <seealso cref="LunSnapUsageListInfoResult"/>
    [System.Xml.Serialization.XmlRootAttribute("lun-snap-usage-list-info")]
    public partial class LunSnapUsageListInfo : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunSnapUsageListInfoResult> {
        private string SnapshotField;
        private string VolumeField;
        
        /// <summary>
        /// Snapshot and Volume are set independently, and nothing here requires either one. A null
        /// value is simply left out of the request XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("snapshot")]
        public string Snapshot {
            get {
                return this.SnapshotField;
            }
            set {
                this.SnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunSnapUsageListInfo() {
        }
    }
    
    /* Response class for lun-snap-usage-list-info */
    /// <summary>Response class for lun-snap-usage-list-info, which contains:
    /// <p />
    /// <para>
    /// "lun-snap-usage-luns": List of LUNs in the specified snapshot.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunSnapUsageListInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null when the wrapper element is missing from the response, and a zero-length array when
        /// the wrapper is present but empty. Both cases need handling before iterating.
        /// </summary>
        private GaldaLor.Filer.Lun.LunSnapUsageLunInfo[] LunSnapUsageLunsField;
        
        ///<summary>
        /// Gets/Sets LunSnapUsageLuns
        ///</summary>
        [System.Xml.Serialization.XmlArray("lun-snap-usage-luns")]
        [System.Xml.Serialization.XmlArrayItem("lun-snap-usage-lun-info")]
        public GaldaLor.Filer.Lun.LunSnapUsageLunInfo[] LunSnapUsageLuns {
            get {
                return this.LunSnapUsageLunsField;
            }
            set {
                this.LunSnapUsageLunsField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunSnapUsageListInfoResult() {
        }
    }
}
