namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Reset character mappings to defaults on specific volume. <br />The mapping file is created by the administrator with the desired mapping.<br />To destroy the character mapping on a share, the administrator specifies the<br />volume containing the mapping file.
    /// </summary>
    [XmlRootAttribute("cifs-character-mapping-destroy")]
    public partial class CifsCharacterMappingDestroy : GaldaLor.NaApi<CifsCharacterMappingDestroyResult> {
        private string VolumeField;
        #region properties
        /// <summary>
        /// Name of the volume on which the character mapping will be destroyed.
        /// </summary>
        [XmlElementAttribute("volume")]
        public string Volume {
            // The mapping is reset per volume, not per share, so name the volume holding the
            // mapping file. Null leaves the element out.
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }
        #endregion properties
    }
}
