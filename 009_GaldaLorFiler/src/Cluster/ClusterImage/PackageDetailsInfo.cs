namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Package details such as component name and its version
    /// </summary>
    [XmlRoot("package-details-info")]
    public partial class PackageDetailsInfo : GaldaLor.NaSerializable
    {
        private string ComponentNameField;
        private string ComponentVersionField;
        /// <summary>
        /// Component Name
        /// A component is a unit of ONTAP software version. Possible component names are BMC, Shelf, Disk, BIOS, Service Processor. Please refer to 'storage firmware download' man page for a complete list of valid component names.
        /// </summary>
        [XmlElement("component-name")]
        public string ComponentName
        {
            // Both members are plain strings with no Specified flag. XmlSerializer leaves out an
            // element whose string is null, but writes an empty element for "".
            get
            {
                return this.ComponentNameField;
            }
            set
            {
                this.ComponentNameField = value;
            }
        }
        
        /// <summary>
        /// version of the component
        /// </summary>
        [XmlElement("component-version")]
        public string ComponentVersion
        {
            // The version text is kept as received and never parsed here, so any format the system
            // reports comes back unchanged.
            get
            {
                return this.ComponentVersionField;
            }
            set
            {
                this.ComponentVersionField = value;
            }
        }
    }
}
