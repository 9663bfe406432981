namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class SecurityCertificateCaIssuedGetIterResult : ApiResult
    {
        private CertificateCaIssuedInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributesList of type CertificateCaIssuedInfo returned by
        /// the API. 
        /// Hint: Information on CA certificates issued by this system
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("certificate-ca-issued-info")]
        public CertificateCaIssuedInfo[] AttributesList
        {
            // An absent attributes-list leaves this unset, so it can be null; check before
            // iterating.
            get { return AttributesListField; }
            set { AttributesListField=value;}
        }
        
        /// <summary>
        /// string Element nextTag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // It stays unset when the reply has no next-tag element.
            get { return NextTagField; }
            set { NextTagField=value;}
        }
        
        /// <summary>
        /// long Element numRecords
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return NumRecordsField; }
            // Read from its own element; nothing here compares it with AttributesList.Length.
            set { NumRecordsField=value;}
        }
    }
}
