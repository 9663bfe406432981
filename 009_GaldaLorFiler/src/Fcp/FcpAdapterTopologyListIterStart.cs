namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Collections.Generic;
    using GaldaLor;

    /// <summary>
    /// Start an iterator to list ALL topology information from FC target
    /// adapters.
    /// </summary>
    [XmlRoot("fcp-adapter-topology-list-iter-start")]
    public class FcpAdapterTopologyListIterStart : NaApi<FcpAdapterTopologyListIterStartResult> {
        /// <summary>
        /// Optional. List all topology for the given nominal physical
        /// adapter name only
        /// 
        /// </summary>
        private string fcpAdapter;

        /// <summary>
        /// Null omits the element, so topology is listed for all FC target adapters.
        /// </summary>
        [XmlElement("fcp-adapter")]
        public string FcpAdapter {
            get {
                return this.fcpAdapter;
            }
            set {
                this.fcpAdapter = value;
            }
        }

        /// <summary>
        /// verbose option sees differences between switched and loop
        /// adapters and shows switched information
        /// 
        /// </summary>
        private bool? verbose;

        /// <summary>
        /// Verbose and Zoned are each written only after their setter runs. Left alone, neither
        /// option is sent.
        /// </summary>
        [XmlIgnore]
        public bool VerboseSpecified;

        [XmlElement("verbose")]
        public bool? Verbose {
            get {
                return this.verbose;
            }
            set {
                this.verbose = value;
                // The flag stays true even when null is assigned. Clear VerboseSpecified to omit
                // verbose again.
                VerboseSpecified = true;
            }
        }

        /// <summary>
        /// zoned option sees differences between zoned fabric vs. non-zoned
        /// switched fabric.
        /// 
        /// </summary>
        private bool? zoned;

        [XmlIgnore]
        public bool ZonedSpecified;

        [XmlElement("zoned")]
        public bool? Zoned {
            get {
                return this.zoned;
            }
            set {
                this.zoned = value;
                ZonedSpecified = true;
            }
        }
    }
}
