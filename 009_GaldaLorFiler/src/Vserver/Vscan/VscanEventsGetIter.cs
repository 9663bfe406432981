/*
 * Request sent as vscan-events-get-iter with four optional parts, in the order desired-attributes,
 * max-records, query, tag. DesiredAttributes and Query are both VscanEventsInfo, the same type
 * VscanEventsGetIterResult returns in AttributesList. A null one is left out of the XML.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRootAttribute("vscan-events-get-iter", Namespace="", IsNullable=false)]
    public partial class VscanEventsGetIter : NaApi<VscanEventsGetIterResult>
    {
        /// <summary>
        /// Raised by the MaxRecords setter; while it is false, no max-records element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    
        private VscanEventsInfo DesiredAttributesField;
    
        private long? MaxRecordsField;
    
        private VscanEventsInfo QueryField;
    
        /// <summary>
        /// Plain string with no flag. A null tag is omitted, and any other value is passed through
        /// unchanged.
        /// </summary>
        private string TagField;
    
        [XmlElementAttribute("desired-attributes", Order=0)]
        public VscanEventsInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    
        [XmlElementAttribute("max-records", Order=1)]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
    
        [XmlElementAttribute("query", Order=2)]
        public VscanEventsInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
    
        [XmlElementAttribute("tag", Order=3)]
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
