namespace GaldaLor.Filer.Cluster.StorageAdapter {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Detail information about storage adapter.
    ///</summary>
    [XmlRoot("adapter-detail-info")]
    public partial class AdapterDetailInfo : NaSerializable {
        private AdapterFcInfo AdapterFcField;
        private string AdapterNameField;
        private AdapterParallelScsiInfo AdapterParallelScsiField;
        private AdapterSasInfo AdapterSasField;
        private string AdapterTypeField;
        private string NodeNameField;
        /// <summary>
        ///Provides adaptor FC attributes. 'adapter-fc' value is empty for any other type of adapter.
        ///</summary>
        [XmlElement("adapter-fc")]
        public AdapterFcInfo AdapterFc {
            // An empty adapter-fc element still deserializes to a non-null object whose members
            // are unset. Check AdapterType before relying on this member.
            get {
                return this.AdapterFcField;
            }
            set {
                this.AdapterFcField = value;
            }
        }
        
        /// <summary>
        ///Name of the adapter.
        ///</summary>
        [XmlElement("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
        
        /// <summary>
        ///Provides adapter parallel SCSI attributes. 'adapter-parallel-scsi' value is empty for any other type of adapter.
        ///</summary>
        [XmlElement("adapter-parallel-scsi")]
        public AdapterParallelScsiInfo AdapterParallelScsi {
            // This works the same way as AdapterFc. A non-null object does not mean the adapter is
            // parallel SCSI.
            get {
                return this.AdapterParallelScsiField;
            }
            set {
                this.AdapterParallelScsiField = value;
            }
        }
        
        /// <summary>
        ///Provides adapter SAS attributes. 'adapter-sas' value is empty for any other type of adapter.
        ///</summary>
        [XmlElement("adapter-sas")]
        public AdapterSasInfo AdapterSas {
            // This works the same way as AdapterFc. A non-null object does not mean the adapter is
            // SAS.
            get {
                return this.AdapterSasField;
            }
            set {
                this.AdapterSasField = value;
            }
        }
        
        /// <summary>
        ///Type of the adapter.
        ///</summary>
        [XmlElement("adapter-type")]
        public string AdapterType {
            // The adapter type is plain text and decides which of the three typed members carries
            // data.
            get {
                return this.AdapterTypeField;
            }
            set {
                this.AdapterTypeField = value;
            }
        }
        
        /// <summary>
        ///Owning node of the adapter.
        ///</summary>
        [XmlElement("node-name")]
        public string NodeName {
            // This holds the name of the owning node as text.
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
}
