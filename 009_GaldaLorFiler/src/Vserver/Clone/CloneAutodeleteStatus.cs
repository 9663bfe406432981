namespace GaldaLor.Filer.Vserver.Clone {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns whether a clone has been marked for autodelete and should
    /// be deleted first before deleting the parent volume.
    /// <br>
    /// Added in Data ONTAP 8.1.2 and 8.2.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    /// <ul>
    /// <li>clone-path is not a valid clone</li>
    /// </ul>
    /// </summary>
    [XmlRoot("clone-autodelete-status")]
    public partial class CloneAutodeleteStatus : NaApi<CloneAutodeleteStatusResult> {
        private string ClonePathField;
        
        /// <summary>
        /// The full path to the FlexClone volume, the name of the clone volume, or a VM file path like
        /// /vol/vol1/dir1/machine.vmx.
        /// </summary>
        [XmlElement("clone-path")]
        public string ClonePath {
            // Accepts a full clone volume path, a clone volume name, or a VM file path. Anything
            // that is not a valid clone makes the request fail.
            get {
                return this.ClonePathField;
            }
            set {
                this.ClonePathField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class CloneAutodeleteStatusResult : ApiResult {
        private CloneAutodeleteInfo CloneAutodeleteInfoField;
        
        /// <summary>
        /// Indicates whether or not the clone is marked to be autodeleted
        /// </summary>
        [XmlElement("clone-autodelete-info")]
        public CloneAutodeleteInfo CloneAutodeleteInfo {
            // Null if the response leaves the element out. A clone marked for autodelete should be
            // deleted before its parent volume.
            get {
                return this.CloneAutodeleteInfoField;
            }
            set {
                this.CloneAutodeleteInfoField = value;
            }
        }
    }
}
