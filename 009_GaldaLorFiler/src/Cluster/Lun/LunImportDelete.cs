namespace GaldaLor.Filer.Cluster.Lun {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The details about volume and vserver are specified in this API.
    /// The specified volume is verified if it exists. If it does not exist, the
    /// command fails. However, if the volume is found, the lun specified
    /// (if it exists as part of the volume) will be deleted.
    /// The 'force' parameter will allow the lun to be removed in case it has
    /// any number of attached snapshots (and snapshots locked due to backup).
    /// 
    /// If the 'foreign disk' name is specified, the api verifies if the 
    /// volume and vserver associated with foreign disk contain a lun
    /// that corresponds to the foreign disk. If the lun is found, it is deleted.
    /// </summary>
    [XmlRoot("lun-import-delete")]
    public partial class LunImportDelete : NaApi<LunImportDeleteResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        
        /// <summary>
        /// Force goes out only once assigned. Left unset, the pre-op check described above still
        /// applies.
        /// </summary>
        private bool? ForceField;
        
        /// <summary>
        /// ForeignDisk is the alternative to Path: with it, the volume, vserver and LUN are found
        /// from the foreign disk. When both are null, the request names no LUN.
        /// </summary>
        private string ForeignDiskField;
        
        private string PathField;
        
        /// <summary>
        /// Vserver scopes Path to one SVM, because the same path may exist under another.
        /// </summary>
        private string VserverField;
        
        /// <summary>
        /// This flag bypasses pre-op check and allows the lun to be deleted.
        /// </summary>
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// Disk name of the lun within the foreign system.
        /// </summary>
        [XmlElement("foreign-disk")]
        public string ForeignDisk {
            get {
                return this.ForeignDiskField;
            }
            set {
                this.ForeignDiskField = value;
            }
        }
        
        /// <summary>
        /// Path of a lun
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Name of the SVM.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by LunImportDelete API
    /// </summary>
    [XmlRoot("results")]
    public class LunImportDeleteResult : ApiResult {
    }
}
