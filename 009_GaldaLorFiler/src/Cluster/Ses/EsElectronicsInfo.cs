namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Storage Enclosure Service Processor table.
    /// </summary>
    [XmlRoot("es-electronics-info")]
    public partial class EsElectronicsInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<int> EsElectronicsElementNoField;
        private global::System.Nullable<bool> EsElectronicsIsErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsElectronicsIsErrorSpecified;
        private string EsElectronicsIsNotInstalledField;
        private global::System.Nullable<bool> EsElectronicsIsReportingElementField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsElectronicsIsReportingElementSpecified;
        private string EsElectronicsSerialNoField;
        private string EsPartNumberField;
        private string EsRevisionField;
        private global::System.Nullable<int> EsSwapCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsSwapCountSpecified;
        private GaldaLor.Filer.Cluster.Ses.EshInfo[] EshListField;
        /// <summary>
        /// Electronics element number.
        /// </summary>
        [XmlElement("es-electronics-element-no")]
        public System.Nullable<int> EsElectronicsElementNo {
            get {
                return this.EsElectronicsElementNoField;
            }
            // Unlike the flag and count members, this setter sets no Specified flag.
            set {
                this.EsElectronicsElementNoField = value;
            }
        }
        
        /// <summary>
        /// If '(0)', electronics are not in error. If non-zero
        /// value, electronics are in error and needs attention.
        /// </summary>
        [XmlElement("es-electronics-is-error")]
        public System.Nullable<bool> EsElectronicsIsError {
            // The reply's 0 maps to false here, so false means the electronics are not in error.
            get {
                return this.EsElectronicsIsErrorField;
            }
            set {
                this.EsElectronicsIsErrorField = value;
                this.EsElectronicsIsErrorSpecified = true;
            }
        }
        
        /// <summary>
        /// If (0), electronics are installed. If non-zero
        /// value, electronics may not be installed.
        /// </summary>
        [XmlElement("es-electronics-is-not-installed")]
        public string EsElectronicsIsNotInstalled {
            // This is a string, not a bool like the sibling flags. Callers must compare the text
            // as returned instead of testing true or false.
            get {
                return this.EsElectronicsIsNotInstalledField;
            }
            set {
                this.EsElectronicsIsNotInstalledField = value;
            }
        }
        
        /// <summary>
        /// If '(1)', electronics report the presence of the
        /// processor element is enabled. If '(0)', electronics
        /// do not report the presence of the processor
        /// element.
        /// </summary>
        [XmlElement("es-electronics-is-reporting-element")]
        public System.Nullable<bool> EsElectronicsIsReportingElement {
            // The reply's (1) maps to true and its (0) maps to false.
            get {
                return this.EsElectronicsIsReportingElementField;
            }
            set {
                this.EsElectronicsIsReportingElementField = value;
                this.EsElectronicsIsReportingElementSpecified = true;
            }
        }
        
        /// <summary>
        /// ESH module serial number.
        /// </summary>
        [XmlElement("es-electronics-serial-no")]
        public string EsElectronicsSerialNo {
            // The serial, part and revision values are free text and are not validated here.
            get {
                return this.EsElectronicsSerialNoField;
            }
            set {
                this.EsElectronicsSerialNoField = value;
            }
        }
        
        /// <summary>
        /// ESH module part number.
        /// </summary>
        [XmlElement("es-part-number")]
        public string EsPartNumber {
            get {
                return this.EsPartNumberField;
            }
            set {
                this.EsPartNumberField = value;
            }
        }
        
        /// <summary>
        /// ESH module revision.
        /// </summary>
        [XmlElement("es-revision")]
        public string EsRevision {
            get {
                return this.EsRevisionField;
            }
            set {
                this.EsRevisionField = value;
            }
        }
        
        /// <summary>
        /// The count of how many times the storage enclosure
        /// has detected that someone has installed a storage
        /// enclosure service processor (ESH).
        /// </summary>
        [XmlElement("es-swap-count")]
        public System.Nullable<int> EsSwapCount {
            // Counts each detected install, so the value grows with every module swap. Compare it
            // against an earlier reading to notice a swap.
            get {
                return this.EsSwapCountField;
            }
            set {
                this.EsSwapCountField = value;
                this.EsSwapCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Information on alternate control path adapter.
        /// </summary>
        [XmlArray("esh-list")]
        [XmlArrayItem("esh-info")]
        public GaldaLor.Filer.Cluster.Ses.EshInfo[] EshList {
            get {
                return this.EshListField;
            }
            set {
                this.EshListField = value;
            }
        }
    }
}
