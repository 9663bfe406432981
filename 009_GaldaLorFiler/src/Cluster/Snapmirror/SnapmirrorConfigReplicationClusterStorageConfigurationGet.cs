namespace GaldaLor.Filer.Cluster.Snapmirror {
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
    ///Returns physical storage information in the cluster pertaining to active SnapMirror relationships and local vserver peer relationships that 
    ///are hosted on this cluster.
    ///</summary>
    [XmlRoot("snapmirror-config-replication-cluster-storage-configuration-get")]
    public partial class SnapmirrorConfigReplicationClusterStorageConfigurationGet : NaApi<SnapmirrorConfigReplicationClusterStorageConfigurationGetResult> {
        private SnapmirrorCrStorageInfo DesiredAttributesField;
        /// <summary>
        /// This uses the same type as the result's Attributes. A null value leaves out
        /// desired-attributes.
        /// </summary>
        [XmlElement("desired-attributes")]
        public SnapmirrorCrStorageInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }
    /// <summary>
    ///Result of the API 'snapmirror-config-replication-cluster-storage-configuration-get'.
    ///</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorConfigReplicationClusterStorageConfigurationGetResult : ApiResult {
        private SnapmirrorCrStorageInfo AttributesField;
        /// <summary>
        /// This is null when the reply has no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public SnapmirrorCrStorageInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
