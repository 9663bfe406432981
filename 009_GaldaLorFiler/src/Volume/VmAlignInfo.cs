namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Contains alignment information of a volume writes
    /// </summary>
    [XmlRoot("vm-align-info")]
    public partial class VmAlignInfo : GaldaLor.NaSerializable
    {
        private int? VmAlignSectorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmAlignSectorSpecified;
        private string VmAlignSuffixField;
        /// <summary>
        /// Sector alignment of the volume writes.
        /// </summary>
        [XmlElement("vm-align-sector")]
        public int? VmAlignSector
        {
            // Sector and suffix are separate elements. Nothing here combines them, so a reply may
            // carry one without the other.
            get
            {
                return this.VmAlignSectorField;
            }
            set
            {
                this.VmAlignSectorField = value;
                // Any assignment, including null, sets VmAlignSectorSpecified, and this setter
                // never clears it.
                this.VmAlignSectorSpecified = true;
            }
        }
        
        /// <summary>
        /// Alignment suffix of the volume writes.
        /// </summary>
        [XmlElement("vm-align-suffix")]
        public string VmAlignSuffix
        {
            get
            {
                return this.VmAlignSuffixField;
            }
            set
            {
                this.VmAlignSuffixField = value;
            }
        }
    }
}
