/*
 * Maps MetroCluster progress rows, interconnect mirror status and a check listing onto XML for
 * XmlSerializer. MetroclusterProgressTableInfo holds a decimal duration and an index, each guarded
 * by a Specified flag, beside text fields. MetroclusterInterconnectMirror is all strings, so its
 * null members are simply left out. MetroclusterCheckGetIter is a request whose generic base
 * argument selects MetroclusterCheckGetIterResult, read from the shared results root. No member
 * computes or checks anything; statuses and states are kept as the text received.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-progress-table-info")]
    public partial class MetroclusterProgressTableInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Decimal rather than long, so fractional durations survive a round trip. It is emitted
        /// only while DurationSpecified is true.
        /// </summary>
        private global::System.Nullable<decimal> DurationField;
        /// <summary>
        /// The Duration setter raises this flag, and reading duration from XML sets it as well.
        /// Writing false here drops the element even when a value is stored.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DurationSpecified;
        private string EntryNameField;
        /// <summary>
        /// Index is flagged separately from Duration, so a row can carry either one alone.
        /// </summary>
        private global::System.Nullable<long> IndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
        private string NodeNameField;
        private string StateField;
        
        [System.Xml.Serialization.XmlElementAttribute("duration")]
        public System.Nullable<decimal> Duration {
            get {
                return this.DurationField;
            }
            set {
                this.DurationField = value;
                // Keeps the flag in step with the value. Without it, a duration assigned in code
                // would never be serialized.
                this.DurationSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("entry-name")]
        public string EntryName {
            get {
                return this.EntryNameField;
            }
            set {
                this.EntryNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("index")]
        public System.Nullable<long> Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
                // The Index setter raises its own flag in the same way.
                this.IndexSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }

        /// <summary>
        /// State is plain text; nothing maps it to an enum or validates it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    }
    
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-interconnect-mirror")]
    public partial class MetroclusterInterconnectMirror : GaldaLor.NaSerializable {
        /// <summary>
        /// Eight string members with no Specified flags: an unset one is null and is left out on
        /// write.
        /// </summary>
        private string AdapterNameField;
        private string AdapterTypeField;
        /// <summary>
        /// The administrative and operational mirroring statuses are stored separately. Nothing
        /// here compares them.
        /// </summary>
        private string MirroringAdminStatusField;
        private string MirroringOperStatusField;
        private string NodeNameField;
        private string PartnerNameField;
        private string PartnerTypeField;
        /// <summary>
        /// Kept as the raw text of physical-link-status.
        /// </summary>
        private string PhysicalLinkStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-type")]
        public string AdapterType {
            get {
                return this.AdapterTypeField;
            }
            set {
                this.AdapterTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mirroring-admin-status")]
        public string MirroringAdminStatus {
            get {
                return this.MirroringAdminStatusField;
            }
            set {
                this.MirroringAdminStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mirroring-oper-status")]
        public string MirroringOperStatus {
            get {
                return this.MirroringOperStatusField;
            }
            set {
                this.MirroringOperStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partner-name")]
        public string PartnerName {
            get {
                return this.PartnerNameField;
            }
            set {
                this.PartnerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partner-type")]
        public string PartnerType {
            get {
                return this.PartnerTypeField;
            }
            set {
                this.PartnerTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("physical-link-status")]
        public string PhysicalLinkStatus {
            get {
                return this.PhysicalLinkStatusField;
            }
            set {
                this.PhysicalLinkStatusField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-check-get-iter")]
    public partial class MetroclusterCheckGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckGetIterResult> {
        /// <summary>
        /// The same MetroclusterCheckInfo type serves as both the selector and the filter, and
        /// either may be null.
        /// </summary>
        private GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Emits max-records only after MaxRecords has been assigned. Resetting this field to false
        /// is the only way to stop sending it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo QueryField;
        /// <summary>
        /// Sent verbatim when non-null; the class does not check its value.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo DesiredAttributes {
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
        public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo Query {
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
    public partial class MetroclusterCheckGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Built from metrocluster-check-info children of attributes-list; null when that wrapper
        /// is missing.
        /// </summary>
        private GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Read without a Specified flag; absence reads as null and is not reconciled with the
        /// array length.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("metrocluster-check-info")]
        public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckInfo[] AttributesList {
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
