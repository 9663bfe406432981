namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Modify the CIFS character mappings to the evaluated
    /// scanner mappings result. For a successful return the user
    /// must provide the &lt;mapping&gt; and &lt;volume&gt; arguments.
    ///
    /// </summary>
    [XmlRoot("cifs-character-mapping-modify")]
    public partial class CifsCharacterMappingModify : NaApi<GaldaLor.Filer.Vserver.Cifs.CifsCharacterMappingModifyResult> {
        private string[] MappingField;
        private string VolumeField;
        /// <summary>
        /// X,Y pairs of hex bytes ex. "00,ff" or "7f,71"
        ///                 Cluster mode equivalent for 7-mode
        ///                 "replacement array". ONTAP expects a maximum
        ///                 of 128 character mapping. If only 127 character
        ///                 mapping is provided the first mapping of 0x00:0x01 will be added.
        /// </summary>
        [XmlArray("mapping")]
        [XmlArrayItem("string")]
        public string[] Mapping {
            // Each entry is one "X,Y" hex pair, written as a <string> item inside <mapping>. A
            // null array leaves the element out, while an empty array writes an empty <mapping>.
            get {
                return this.MappingField;
            }
            set {
                this.MappingField = value;
            }
        }
        
        /// <summary>
        /// Volume name where altmap exists
        /// </summary>
        [XmlElement("volume")]
        public string Volume {
            // Needed together with Mapping for the call to succeed. A null value is left out of
            // the request.
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    /// <summary>
    /// Results for "cifs-character-mapping-modify" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsCharacterMappingModifyResult : ApiResult {
    }
}
