namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Results from call to function LunGetOccupiedSize
    /// Possible errors: 
    ///  13012: LUN not found at specified path.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunGetOccupiedSizeResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// The value is in bytes and includes snapshots. For example, 3221225472 divided by 1024³
        /// gives 3 GiB.
        /// </summary>
        private System.Nullable<decimal> OccupiedSizeField;
        
        /// <summary>
        /// Space occupied by the LUN, including snapshots, in bytes.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("occupied-size")]
        public System.Nullable<decimal> OccupiedSize {
            get {
                return this.OccupiedSizeField;
            }
            set {
                this.OccupiedSizeField = value;
            }
        }
    }
}
