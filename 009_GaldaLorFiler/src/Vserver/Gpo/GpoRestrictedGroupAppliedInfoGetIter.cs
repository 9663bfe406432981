/*
 * Describes one gpo-restricted-group-applied-info-get-iter request as an object for XML
 * serialization. The generic base argument pairs it with
 * GpoRestrictedGroupAppliedInfoGetIterResult, the type its reply is read into. Query and
 * DesiredAttributes both hold a GpoRestrictedGroupAppliedInfo, MaxRecords holds a nullable count
 * and Tag holds a string, and each is written under the element name given in its attribute. The
 * class only stores values and has no other logic.
 */
namespace GaldaLor.Filer.Vserver.Gpo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Obtains a ZAPI summary output of the restricted groups applied on the reachable Active Directory group policy objects.
    /// </summary>
    [XmlRoot("gpo-restricted-group-applied-info-get-iter")]
    public partial class GpoRestrictedGroupAppliedInfoGetIter : GaldaLor.NaApi<GpoRestrictedGroupAppliedInfoGetIterResult> {
        private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer's Specified convention applies here: while this flag is false, max-records
        /// is left out of the XML. XmlIgnore keeps the flag itself from being written as an
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo QueryField;
        private string TagField;
        /// <summary>
        /// Element desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Element max-records
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment, even of null, turns the flag on. To drop max-records again the
                // caller must reset MaxRecordsSpecified to false.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Element query
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Element tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
