using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    /// <summary>
    /// Information about the remote cluster.
    /// </summary>
    [XmlRoot("cluster-peer-info")]
    public partial class ClusterPeerInfo : NaSerializable
    {
        private string[] ActiveAddressesField;
        private string AddressFamilyField;
        private string AuthStatusAdminField;
        private string AuthStatusOperationalField;
        private string AvailabilityField;
        private string ClusterNameField;
        private string ClusterUuidField;
        private string IpspaceNameField;
        private bool? IsClusterHealthyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterHealthySpecified;
        private int LastUpdatedField;
        private string[] PeerAddressesField;
        private string RemoteClusterNameField;
        private string[] RemoteClusterNodesField;
        private int? RpcConnectTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcConnectTimeoutSpecified;
        private string SerialNumberField;
        private int? TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        private string[] UnreachableLocalNodesField;
        private int? UpdatePingTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdatePingTimeoutSpecified;
        /// <summary>
        /// A list of local IP address(es) used to establish connections to the remote cluster.
        /// </summary>
        
        [XmlArray("active-addresses")]
        [XmlArrayItem("remote-inet-address")]
        public string[] ActiveAddresses {
            // ActiveAddresses and PeerAddresses both use remote-inet-address as the item name.
            // Only the wrapper element tells the two lists apart.
            get { return this.ActiveAddressesField; }
            set { this.ActiveAddressesField = value; }
        }
        /// <summary>
        /// Address family to be used by the cluster peer relationship.
        /// </summary>
        
        [XmlElement("address-family")]
        public string AddressFamily {
            get { return this.AddressFamilyField; }
            set { this.AddressFamilyField = value; }
        }
        /// <summary>
        /// Configured authentication status with the remote peer.
        /// Possible values:
        /// <ul>
        /// <li> "ok" : No authentication check needed.
        /// <li> "challenge" : This side has been challenged by the remote cluster.
        /// <li> "offered" : The remote cluster's key has been accepted, but the remote cluster has rejected the response to the authentication challenge.
        /// <li> "x509_configured" : Both clusters have X.509 certificates installed.
        /// </ul>
        /// </summary>
        [XmlElement("auth-status-admin")]
        public string AuthStatusAdmin {
            get { return this.AuthStatusAdminField; }
            set { this.AuthStatusAdminField = value; }
        }
        /// <summary>
        /// Actual authentication status with the remote peer.]
        /// Possible values:
        /// <ul>
        /// <li> "ok" : No authentication check needed.
        /// <li> "challenge" : This side has been challenged by the remote cluster.
        /// <li> "offered" : The remote cluster's key has been accepted, but the remote cluster has rejected the response to the authentication challenge.
        /// <li> "x509_configured" : Both clusters have X.509 certificates installed.
        /// </ul>
        /// </summary>
        [XmlElement("auth-status-operational")]
        public string AuthStatusOperational {
            // This shares one value set with AuthStatusAdmin, one configured and one actual, so a
            // difference between them shows the two states disagree.
            get { return this.AuthStatusOperationalField; }
            set { this.AuthStatusOperationalField = value; }
        }
        /// <summary>
        /// Availability status.
        /// </summary>
        
        [XmlElement("availability")]
        public string Availability {
            get { return this.AvailabilityField; }
            set { this.AvailabilityField = value; }
        }
        /// <summary>
        /// Name of the cluster with which the peer relationship exists.
        /// </summary>
        
        [XmlElement("cluster-name")]
        public string ClusterName {
            get { return this.ClusterNameField; }
            set { this.ClusterNameField = value; }
        }
        /// <summary>
        /// UUID (Universally Unique IDentifier) of the cluster with which the peer exists.
        /// </summary>
        
        [XmlElement("cluster-uuid")]
        public string ClusterUuid {
            get { return this.ClusterUuidField; }
            set { this.ClusterUuidField = value; }
        }
        /// <summary>
        /// IPspace that owns the intercluster interfaces that can connect with the remote peer.
        /// </summary>
        
        [XmlElement("ipspace-name")]
        public string IpspaceName {
            get { return this.IpspaceNameField; }
            set { this.IpspaceNameField = value; }
        }
        /// <summary>
        /// Is the cluster healthy?
        /// </summary>
        
        [XmlElement("is-cluster-healthy")]
        public bool? IsClusterHealthy {
            get { return this.IsClusterHealthyField; }
            // Any assignment, null included, sets IsClusterHealthySpecified. Null means health was
            // not reported, not that the cluster is unhealthy.
            set { this.IsClusterHealthyField = value; IsClusterHealthySpecified = true; }
        }
        /// <summary>
        /// Last update to this status record, date in seconds from Jan 1, 1970.
        /// </summary>
        [XmlElement("last-updated")]
        public int LastUpdated {
            get { return this.LastUpdatedField; }
            // A plain int with no null state, so it cannot mark the value as absent. Signed 32
            // bits cap it at 2147483647 seconds; 86400 is one day.
            set { this.LastUpdatedField = value; }
        }
        /// <summary>
        /// A list of addresses used by the remote cluster for peering.
        /// </summary>
        
        [XmlArray("peer-addresses")]
        [XmlArrayItem("remote-inet-address")]
        public string[] PeerAddresses {
            get { return this.PeerAddressesField; }
            set { this.PeerAddressesField = value; }
        }
        /// <summary>
        /// Cluster name of the remote cluster.
        /// </summary>
        
        [XmlElement("remote-cluster-name")]
        public string RemoteClusterName {
            get { return this.RemoteClusterNameField; }
            set { this.RemoteClusterNameField = value; }
        }
        /// <summary>
        /// A list of node names of the remote cluster.
        /// </summary>
        
        [XmlArray("remote-cluster-nodes")]
        [XmlArrayItem("peer-node-name")]
        public string[] RemoteClusterNodes {
            // RemoteClusterNodes and UnreachableLocalNodes share peer-node-name as the item name;
            // only the wrapper element separates them.
            get { return this.RemoteClusterNodesField; }
            set { this.RemoteClusterNodesField = value; }
        }
        /// <summary>
        /// RPC connection timeout in seconds.
        /// Range : [0..2^31-1]
        /// </summary>
        
        [XmlElement("rpc-connect-timeout")]
        public int? RpcConnectTimeout {
            get { return this.RpcConnectTimeoutField; }
            // Seconds, while Timeout and UpdatePingTimeout are milliseconds. A 10-second span is
            // 10 here but 10000 in Timeout.
            set { this.RpcConnectTimeoutField = value; RpcConnectTimeoutSpecified = true; }
        }
        /// <summary>
        /// Serial number of the remote cluster.
        /// </summary>
        
        [XmlElement("serial-number")]
        public string SerialNumber {
            get { return this.SerialNumberField; }
            set { this.SerialNumberField = value; }
        }
        /// <summary>
        /// RPC timeout in milliseconds.
        /// Range : [0..2^31-1]
        /// </summary>
        
        [XmlElement("timeout")]
        public int? Timeout {
            get { return this.TimeoutField; }
            // The range [0..2^31-1] equals int.MaxValue, 2147483647, so every value in range fits;
            // in milliseconds that is about 24.8 days.
            set { this.TimeoutField = value; TimeoutSpecified = true; }
        }
        /// <summary>
        /// List of nodes that are not reachable.
        /// </summary>
        
        [XmlArray("unreachable-local-nodes")]
        [XmlArrayItem("peer-node-name")]
        public string[] UnreachableLocalNodes {
            get { return this.UnreachableLocalNodesField; }
            set { this.UnreachableLocalNodesField = value; }
        }
        /// <summary>
        /// Update ping timeout in milliseconds.
        /// Range : [0..2^31-1]
        /// </summary>
        
        [XmlElement("update-ping-timeout")]
        public int? UpdatePingTimeout {
            get { return this.UpdatePingTimeoutField; }
            // Any assignment, null included, sets UpdatePingTimeoutSpecified, as with
            // RpcConnectTimeout and Timeout.
            set { this.UpdatePingTimeoutField = value; UpdatePingTimeoutSpecified = true; }
        }
    }
}
