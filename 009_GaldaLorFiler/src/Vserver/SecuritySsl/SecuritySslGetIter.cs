/*
 * Builds the security-ssl-get-iter request and names SecuritySslGetIterResult as its reply type
 * through the NaApi generic argument. Query and DesiredAttributes both carry a VserverSslInfo,
 * written under different element names. MaxRecords and Tag are scalars, and only MaxRecords has a
 * Specified flag.
 */
namespace GaldaLor.Filer.Vserver.SecuritySsl {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("security-ssl-get-iter")]
    public partial class SecuritySslGetIter : NaApi<SecuritySslGetIterResult> {
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true. The setter raises it and
        /// nothing in this class lowers it, so a later null assignment leaves it true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VserverSslInfo desiredAttributesField;
        
        private long? maxRecordsField;
        
        private VserverSslInfo queryField;
        
        private string tagField;
        
        /// <summary>
        /// When null, desired-attributes is left out of the request; a reference-type element needs
        /// no Specified flag for that.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public VserverSslInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Setting MaxRecords = 100 stores 100 and raises MaxRecordsSpecified, so the request
        /// carries &lt;max-records&gt;100&lt;/max-records&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public VserverSslInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
