namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Get the amount of space occupied by a LUN, including snapshots.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lun-get-occupied-size")]
    public class LunGetOccupiedSize : GaldaLor.NaApi<LunGetOccupiedSizeResult> {
        
        /// <summary>
        /// Path is the only input. An unknown path comes back as error 13012 rather than as a zero
        /// size.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// Path to the LUN.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
