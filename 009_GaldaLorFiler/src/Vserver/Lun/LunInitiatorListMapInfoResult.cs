namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Results from call to function LunInitiatorListMapInfo
    /// Possible errors: 
    ///  13025: Only announced initiators are supported.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunInitiatorListMapInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// This is null when lun-maps is absent and an empty array when it holds no lun-map-info
        /// items. Treat both as no maps.
        /// </summary>
        private LunMapInfo[] LunMapsField;
        
        /// <summary>
        /// List of LUN maps.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("lun-maps")]
        [global::System.Xml.Serialization.XmlArrayItem("lun-map-info")]
        public LunMapInfo[] LunMaps {
            get {
                return this.LunMapsField;
            }
            set {
                this.LunMapsField = value;
            }
        }
    }
}
