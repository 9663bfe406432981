namespace GaldaLor.Filer.Vserver.Lun
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Lun;

    /// <summary>
    /// Remove an arbitrary, pre-existing, and user-defined attribute from a LUN. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: 
    /// lun-unset-attribute</summary>
    [XmlRoot("lun-unset-attribute")]
    public partial class LunUnsetAttribute : NaApi<LunUnsetAttributeResult>
    {
        private string NameField;
        private string PathField;
        
        /// <summary>
        /// The name of the attribute to unset. The maximum length for the name of this attribute is 64 characters. 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("name")]
        public string Name
        {
            get
            {
                // The 64-character limit is not checked here, so a longer name is sent as it is.
                return NameField;
            }
            set
            {
                NameField = value;
            }
        }
        
        /// <summary>
        /// The path of the LUN object. <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                // Path is required, but a null value simply omits the element from the request.
                return PathField;
            }
            set
            {
                PathField = value;
            }
        }
    }
}
