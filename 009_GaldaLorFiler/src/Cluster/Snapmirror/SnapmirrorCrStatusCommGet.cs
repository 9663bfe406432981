/*
 * Models the snapmirror-cr-status-comm-get call. The request carries a peer cluster UUID and an
 * optional SnapmirrorCrStatusCommInfo in desired-attributes. The result, read from a results
 * element, returns one SnapmirrorCrStatusCommInfo in attributes. Both request members are
 * reference types without Specified flags, so each is written only when non-null.
 */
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
    ///Retrieve the SnapMirror communication status with the given peer cluster UUID.
    ///</summary>
    [XmlRoot("snapmirror-cr-status-comm-get")]
    public partial class SnapmirrorCrStatusCommGet : NaApi<SnapmirrorCrStatusCommGetResult> {
        /// <summary>
        /// The same info type fills both this request field and the result's attributes, so a
        /// caller builds the request value with the same type it later reads back.
        /// </summary>
        private SnapmirrorCrStatusCommInfo DesiredAttributesField;
        private string PeerClusterUuidField;
        [XmlElement("desired-attributes")]
        public SnapmirrorCrStatusCommInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        ///Peer cluster UUID retrieved from the cluster peering resource <code>cluster-peer-get</code>.
        ///</summary>
        [XmlElement("peer-cluster-uuid")]
        public string PeerClusterUuid {
            get {
                return this.PeerClusterUuidField;
            }
            set {
                this.PeerClusterUuidField = value;
            }
        }
    }
    /// <summary>
    ///Result of the API 'snapmirror-cr-status-comm-get'.
    ///</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorCrStatusCommGetResult : ApiResult {
        /// <summary>
        /// Stays null when the reply has no attributes element, so readers must check it before
        /// dereferencing.
        /// </summary>
        private SnapmirrorCrStatusCommInfo AttributesField;
        [XmlElement("attributes")]
        public SnapmirrorCrStatusCommInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
