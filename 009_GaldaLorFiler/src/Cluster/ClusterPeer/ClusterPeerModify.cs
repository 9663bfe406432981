/*
 * Defines the cluster-peer-modify request and its empty results reply as XmlSerializer types. The
 * request carries string settings, a wrapped list of peer addresses and three nullable timeouts,
 * each timeout with a Specified companion that its setter raises. OfferExpiration is a plain int
 * with no companion. The result type has no members of its own, so a call yields only what the
 * ApiResult base provides.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterPeer {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("cluster-peer-modify")]
public partial class ClusterPeerModify : GaldaLor.NaApi<ClusterPeerModifyResult> {
        /// <summary>
        /// String element, left out while null.
        /// </summary>
        private string AuthStatusAdminField;
        private string ClusterNameField;
        private string IpspaceNameField;
        /// <summary>
        /// Non-nullable int, so it holds 0 until assigned and cannot signal "unset" through null.
        /// Unlike the three timeouts, it has no Specified companion in this class.
        /// </summary>
        private int OfferExpirationField;
        /// <summary>
        /// Written as the text of the passphrase element with no change in this class; null omits
        /// it.
        /// </summary>
        private string PassphraseField;
        /// <summary>
        /// Written as a peer-addresses wrapper with one remote-inet-address child per string. For
        /// example, { "a", "b" } yields two children, while null omits the wrapper entirely.
        /// </summary>
        private string[] PeerAddressesField;
        private long? RpcConnectTimeoutField;
        /// <summary>
        /// Raised by the RpcConnectTimeout setter, even for null, and never cleared here. Reset it
        /// by hand to stop rpc-connect-timeout from being written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcConnectTimeoutSpecified;
        private long? TimeoutField;
        /// <summary>
        /// Companion for Timeout, and follows the same rule: any assignment to Timeout sets it to
        /// true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        private long? UpdatePingTimeoutField;
        /// <summary>
        /// Companion for UpdatePingTimeout. It gates update-ping-timeout in the same way.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdatePingTimeoutSpecified;
        [System.Xml.Serialization.XmlElementAttribute("auth-status-admin")]
        public string AuthStatusAdmin {
            get {
                return this.AuthStatusAdminField;
            }
            set {
                this.AuthStatusAdminField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-name")]
        public string ClusterName {
            get {
                return this.ClusterNameField;
            }
            set {
                this.ClusterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ipspace-name")]
        public string IpspaceName {
            get {
                return this.IpspaceNameField;
            }
            set {
                this.IpspaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("offer-expiration")]
        public int OfferExpiration {
            get {
                return this.OfferExpirationField;
            }
            set {
                this.OfferExpirationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("passphrase")]
        public string Passphrase {
            get {
                return this.PassphraseField;
            }
            set {
                this.PassphraseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("peer-addresses")]
        [System.Xml.Serialization.XmlArrayItemAttribute("remote-inet-address")]
        public string[] PeerAddresses {
            get {
                return this.PeerAddressesField;
            }
            set {
                this.PeerAddressesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rpc-connect-timeout")]
        public long? RpcConnectTimeout {
            get {
                return this.RpcConnectTimeoutField;
            }
            set {
                this.RpcConnectTimeoutField = value;
                this.RpcConnectTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public long? Timeout {
            get {
                return this.TimeoutField;
            }
            set {
                this.TimeoutField = value;
                this.TimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("update-ping-timeout")]
        public long? UpdatePingTimeout {
            get {
                return this.UpdatePingTimeoutField;
            }
            set {
                this.UpdatePingTimeoutField = value;
                this.UpdatePingTimeoutSpecified = true;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterPeerModify() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ClusterPeerModifyResult : GaldaLor.ApiResult {
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterPeerModifyResult() { }
		#endregion
	}
}
