namespace GaldaLor.Filer.Vserver.Quota
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Quota;
    
    /// <summary>
    /// Obtains the status of quota on the specifed volume on the admin Vserver. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: quota-status-iter</summary>
    [XmlRoot("results")]
    public partial class QuotaStatusIterResult : ApiResult
    {
        private QuotaStatusAttributes[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// This element contains attributes about the quota status on the path at which the quota set is defined. If the 
        /// operation fails, none of the fields of this element are returned, and an error-no and reason element is returned as 
        /// part of the output XML instead. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("quota-status-attributes")]
        public QuotaStatusAttributes[] AttributesList
        {
            get
            {
                // AttributesList is null when the response holds no attributes-list element.
                return AttributesListField;
            }
            set
            {
                AttributesListField = value;
            }
        }
        
        /// <summary>
        /// The tag denoting the next object record to return. If 'next-tag' is absent from the output, all objects have been 
        /// returned. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get
            {
                // Keep requesting pages until NextTag comes back null.
                return NextTagField;
            }
            set
            {
                NextTagField = value;
            }
        }
        
        /// <summary>
        /// Specifies the number of records returned by this API. If the value of this field is 0, then there are no more reocrds 
        /// to be returned. <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get
            {
                // NumRecords stays null if the response has no num-records element.
                return NumRecordsField;
            }
            set
            {
                NumRecordsField = value;
            }
        }
    }
}
