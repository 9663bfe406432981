namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get arbitrary attributes associated with LUN. LUN attributes
    ///      are used by host-side management software packages to store
    ///      metadata
    ///</summary>
    
    [XmlRoot("lun-get-attribute")]
    public partial class LunGetAttribute: NaApi<LunGetAttributeResult>
    {
        private string NameField;
        private string PathField;
        /// <summary>
        ///Name of attribute
        ///</summary>
        
        [XmlElement("name")]
        public string Name
        {
            // Name selects one attribute on the LUN given by Path. Neither string is checked here
            // before sending.
            get { return NameField; }
            set { NameField = value; }
        }
        /// <summary>
        ///Full path name of LUN.
        ///</summary>
        
        [XmlElement("path")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }
}
