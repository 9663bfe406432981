/*
 * Result holding a page of VscanEventsInfo records from the attributes-list wrapper, a next-tag
 * string and a num-records count, read in that order per Order 15 to 17.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class VscanEventsGetIterResult : ApiResult
    {
    
        private VscanEventsInfo[] AttributesListField;

        /// <summary>
        /// Null when the reply has no next-tag element; this class gives it no other meaning.
        /// </summary>
        private string NextTagField;
    
        /// <summary>
        /// Read as reported. Nothing here checks it against the length of AttributesList, and it is
        /// null if the element is absent.
        /// </summary>
        private long? NumRecordsField;
    

        [XmlArrayAttribute("attributes-list", Order=15)]
        [XmlArrayItemAttribute("vscan-events-info", IsNullable=false)]
        public VscanEventsInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
    
        [XmlElementAttribute("next-tag", Order=16)]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
    
        [XmlElementAttribute("num-records", Order=17)]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
