/*
 * Maps LUN-related records and a LUN listing exchange onto XML for XmlSerializer.
 * ReadHistogramEntry and PartitionListEntry are small records whose numeric members each carry a
 * Specified flag, so a missing element is told apart from zero. LunGetIter is a request whose
 * query and desired-attributes are LunInfo records. Its generic base argument selects
 * LunGetIterResult, which is read from a shared results root.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("read-histogram-entry")]
    public partial class ReadHistogramEntry : GaldaLor.NaSerializable {
        /// <summary>
        /// Nullable long, paired with BinNumberSpecified. The number and value of a bin are flagged
        /// independently, so an entry may carry one without the other.
        /// </summary>
        private global::System.Nullable<long> BinNumberField;
        /// <summary>
        /// Read as true only when bin-number appeared in the XML. Code that builds entries gets it
        /// raised through the BinNumber setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinNumberSpecified;
        private global::System.Nullable<long> BinValueField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinValueSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("bin-number")]
        public System.Nullable<long> BinNumber {
            get {
                return this.BinNumberField;
            }
            set {
                this.BinNumberField = value;
                // Setting the property also marks it for output. Assigning the backing field
                // directly would leave the element unwritten.
                this.BinNumberSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bin-value")]
        public System.Nullable<long> BinValue {
            get {
                return this.BinValueField;
            }
            set {
                this.BinValueField = value;
                this.BinValueSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("partition-list-entry")]
    public partial class PartitionListEntry : GaldaLor.NaSerializable {
        /// <summary>
        /// The offset is a nullable long with its own Specified flag. The type beside it is text
        /// and is simply omitted when null.
        /// </summary>
        private global::System.Nullable<long> PartitionOffsetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartitionOffsetSpecified;
        /// <summary>
        /// No Specified flag is needed for a string, since XmlSerializer leaves null references
        /// out.
        /// </summary>
        private string PartitionTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("partition-offset")]
        public System.Nullable<long> PartitionOffset {
            get {
                return this.PartitionOffsetField;
            }
            set {
                this.PartitionOffsetField = value;
                this.PartitionOffsetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partition-type")]
        public string PartitionType {
            get {
                return this.PartitionTypeField;
            }
            set {
                this.PartitionTypeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("lun-get-iter")]
    public partial class LunGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Lun.LunGetIterResult> {
        /// <summary>
        /// The same LunInfo type serves as the attribute selector and the filter. Null leaves
        /// either one out of the request.
        /// </summary>
        private GaldaLor.Filer.Cluster.Lun.LunInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter and kept until it is reset by hand.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Lun.LunInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Lun.LunInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Lun.LunInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// One LunInfo per lun-info child; null if the reply omits attributes-list.
        /// </summary>
        private GaldaLor.Filer.Cluster.Lun.LunInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Has no Specified flag; a missing num-records reads as null.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("lun-info")]
        public GaldaLor.Filer.Cluster.Lun.LunInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
