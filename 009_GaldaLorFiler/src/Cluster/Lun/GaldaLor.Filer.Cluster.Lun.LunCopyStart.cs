/*
 * Maps the lun-copy-start request: source and destination vservers, an array of LunPathPair
 * entries, an optional reference path, and two flagged options, max-throughput and promote-early.
 * LunCopyStartResult is named as the reply type. All values are stored as given, and no pairing
 * between the vservers and the paths is checked.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("lun-copy-start")]
    public partial class LunCopyStart : GaldaLor.NaApi <GaldaLor.Filer.Cluster.Lun.LunCopyStartResult>{
        private string DestinationVserverField;
        private global::System.Nullable<decimal> MaxThroughputField;
        /// <summary>
        /// MaxThroughputSpecified and PromoteEarlySpecified are set by their setters. A request
        /// built without touching those properties omits both elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxThroughputSpecified;
        private GaldaLor.Filer.Cluster.Lun.LunPathPair[] PathsField;
        private global::System.Nullable<bool> PromoteEarlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PromoteEarlySpecified;
        private string ReferencePathField;
        private string SourceVserverField;
        [System.Xml.Serialization.XmlElementAttribute("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-throughput")]
        public System.Nullable<decimal> MaxThroughput {
            get {
                return this.MaxThroughputField;
            }
            set {
                this.MaxThroughputField = value;
                this.MaxThroughputSpecified = true;
            }
        }
        
        /// <summary>
        /// Each pair becomes a lun-path-pair element inside paths. A null array omits the wrapper,
        /// while an empty array writes an empty paths element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("lun-path-pair")]
        [System.Xml.Serialization.XmlArrayAttribute("paths")]
        public GaldaLor.Filer.Cluster.Lun.LunPathPair[] Paths {
            get {
                return this.PathsField;
            }
            set {
                this.PathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("promote-early")]
        public System.Nullable<bool> PromoteEarly {
            get {
                return this.PromoteEarlyField;
            }
            set {
                this.PromoteEarlyField = value;
                // The flag goes up even when null is assigned, so clear PromoteEarlySpecified
                // directly to stop sending promote-early.
                this.PromoteEarlySpecified = true;
            }
        }
        
        /// <summary>
        /// ReferencePath and the vserver strings have no flags; null simply leaves their elements
        /// out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("reference-path")]
        public string ReferencePath {
            get {
                return this.ReferencePathField;
            }
            set {
                this.ReferencePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
}
