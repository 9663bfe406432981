namespace GaldaLor.Filer.Lun {
    using System = global::System;
    
    
    /// <summary>Request class for lun-get-vdisk-attributes</summary>
    /// <seealso cref="LunGetVdiskAttributesResult"/>
    [System.Xml.Serialization.XmlRootAttribute("lun-get-vdisk-attributes")]
    public partial class LunGetVdiskAttributes : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunGetVdiskAttributesResult> {
        private string SerialNumberField;
        
        /// <summary>
        /// The serial number is the only input. A null value leaves the request root with no
        /// children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunGetVdiskAttributes() {
        }
    }
    
    /* Response class for lun-get-vdisk-attributes */
    /// <summary>Response class for lun-get-vdisk-attributes, which contains:
    /// <p />
    /// <para>
    /// "filer-name": The hostname of the filer.
    /// </para>
    /// <para>
    /// "path": The path name of the LUN
    /// </para>
    /// <para>
    /// "vdisk-snapshot-name": The name of the associated Data ONTAP snapshot.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunGetVdiskAttributesResult : GaldaLor.ApiResult {
        private string FilerNameField;
        private string PathField;
        private string VdiskSnapshotNameField;
        
        ///<summary>
        /// Gets/Sets FilerName
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("filer-name")]
        public string FilerName {
            // Each reply value is a string read by element name. An absent element leaves its
            // property untouched.
            get {
                return this.FilerNameField;
            }
            set {
                this.FilerNameField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets Path
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets VdiskSnapshotName
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("vdisk-snapshot-name")]
        public string VdiskSnapshotName {
            get {
                return this.VdiskSnapshotNameField;
            }
            set {
                this.VdiskSnapshotNameField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunGetVdiskAttributesResult() {
        }
    }
}
