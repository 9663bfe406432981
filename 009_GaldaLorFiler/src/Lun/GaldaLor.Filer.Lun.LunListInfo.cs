/*
 * Defines the request and response pair for the lun-list-info call. The request holds a path, a
 * volume name and an optional get-clone-backing-snapshot flag. That flag is paired with a
 * Specified field, which its setter raises so XmlSerializer writes the element only once a value
 * is assigned. The response, rooted at results, returns two nullable volume-state flags and an
 * array of LunInfo records, bound to a luns wrapper with lun-info children.
 */
namespace GaldaLor.Filer.Lun {
    using System = global::System;
    
    
    /// <summary>Request class for lun-list-info</summary>
    /// <seealso cref="LunListInfoResult"/>
    [System.Xml.Serialization.XmlRootAttribute("lun-list-info")]
    public partial class LunListInfo : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunListInfoResult> {
        private global::System.Nullable<bool> GetCloneBackingSnapshotField;
        /// <summary>
        /// Marked XmlIgnore, so it is never written as an element of its own; XmlSerializer reads
        /// it to decide whether get-clone-backing-snapshot is written. It starts false, so a new
        /// request omits that element until the property is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GetCloneBackingSnapshotSpecified;
        private string PathField;
        private string VolumeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("get-clone-backing-snapshot")]
        public System.Nullable<bool> GetCloneBackingSnapshot {
            get {
                return this.GetCloneBackingSnapshotField;
            }
            set {
                this.GetCloneBackingSnapshotField = value;
                // Without this line a value assigned in code would never reach the XML, because
                // the flag would stay false. Assigning null also sets the flag.
                this.GetCloneBackingSnapshotSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunListInfo() {
        }
    }
    
    /* Response class for lun-list-info */
    /// <summary>Response class for lun-list-info, which contains:
    /// <p />
    /// <para>
    /// "are-vols-busy": Deprecated. Please use volume-state instead.
    /// </para>
    /// <para>
    /// "are-vols-onlining": Deprecated. Please use volume-state instead.
    /// </para>
    /// <para>
    /// "luns": List of LUNs that match the specified attributes.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunListInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from are-vols-busy, and stays null when that element is absent; are-vols-onlining
        /// below behaves the same way.
        /// </summary>
        private global::System.Nullable<bool> AreVolsBusyField;
        private global::System.Nullable<bool> AreVolsOnliningField;
        private GaldaLor.Filer.Lun.LunInfo[] LunsField;
        
        ///<summary>
        /// Gets/Sets AreVolsBusy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("are-vols-busy")]
        public System.Nullable<bool> AreVolsBusy {
            get {
                return this.AreVolsBusyField;
            }
            set {
                this.AreVolsBusyField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets AreVolsOnlining
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("are-vols-onlining")]
        public System.Nullable<bool> AreVolsOnlining {
            get {
                return this.AreVolsOnliningField;
            }
            set {
                this.AreVolsOnliningField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets Luns
        ///</summary>
        [System.Xml.Serialization.XmlArray("luns")]
        [System.Xml.Serialization.XmlArrayItem("lun-info")]
        public GaldaLor.Filer.Lun.LunInfo[] Luns {
            // Stays null when the response has no luns wrapper, while an empty wrapper gives a
            // zero-length array, so callers must handle both cases.
            get {
                return this.LunsField;
            }
            set {
                this.LunsField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunListInfoResult() {
        }
    }
}
