/*
 * Holds cluster-peer types: a get-iter result, a create request with its empty result, and
 * get-iter and single get requests for peer connections with their results. All are XML property
 * bags for System.Xml.Serialization. Requests derive from NaApi<TResult>, and each type argument
 * names the result class that answers it. Get-iter requests send a template, a query, a limit and
 * a tag, while get-iter results return an "attributes-list" plus "next-tag" and "num-records". The
 * single get returns one "attributes" element instead of a list.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    using System = global::System;
    // cluster-peer-get-iter
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ClusterPeerGetIterResult : global::GaldaLor.ApiResult
            {
        /// <summary>
        /// The three members mirror the other get-iter results: a record array, a next-tag string
        /// and a Nullable count without a Specified flag.
        /// </summary>
        private ClusterPeerInfo[] AttributesListField;
        private string NextTagField;
        private Nullable<long> NumRecordsField;
    
        /// <summary>
        /// The entries serialize as "cluster-peer-info" children inside an "attributes-list"
        /// wrapper, and a null array leaves the wrapper out.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-peer-info")]
        public ClusterPeerInfo[] AttributesList {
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
        public Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    // cluster-peer-create
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-create")]
    public partial class ClusterPeerCreate : global::GaldaLor.NaApi<ClusterPeerCreateResult> {
        /// <summary>
        /// The create request mixes strings, a string array, three optional int? timeouts with
        /// flags, and one non-nullable int.
        /// </summary>
        private string AddressFamilyField;
        private string IpspaceNameField;
        /// <summary>
        /// OfferExpiration is a plain int with no flag, so "offer-expiration" is always sent, with
        /// 0 when never set.
        /// </summary>
        private int OfferExpirationField;
        /// <summary>
        /// Passphrase, Password and UserName are plain string elements, each written when non-null
        /// and left out when null.
        /// </summary>
        private string PassphraseField;
        private string PasswordField;
        /// <summary>
        /// With two entries, PeerAddresses serializes as one "peer-addresses" element holding two
        /// "remote-inet-address" children. When null, neither element is written.
        /// </summary>
        private string[] PeerAddressesField;
        /// <summary>
        /// RpcConnectTimeout, Timeout and UpdatePingTimeout are optional and sent only after
        /// assignment. No unit or range is checked.
        /// </summary>
        private Nullable<int> RpcConnectTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcConnectTimeoutSpecified;
        private Nullable<int> TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        private Nullable<int> UpdatePingTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdatePingTimeoutSpecified;
        private string UserNameField;
        [System.Xml.Serialization.XmlElementAttribute("address-family")]
        public string AddressFamily {
            get {
                return this.AddressFamilyField;
            }
            set {
                this.AddressFamilyField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("password")]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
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
        public Nullable<int> RpcConnectTimeout {
            get {
                return this.RpcConnectTimeoutField;
            }
            set {
                this.RpcConnectTimeoutField = value;
                // The setter raises the flag even for null, so clearing this timeout needs
                // RpcConnectTimeoutSpecified set to false.
                this.RpcConnectTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public Nullable<int> Timeout {
            get {
                return this.TimeoutField;
            }
            set {
                this.TimeoutField = value;
                this.TimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("update-ping-timeout")]
        public Nullable<int> UpdatePingTimeout {
            get {
                return this.UpdatePingTimeoutField;
            }
            set {
                this.UpdatePingTimeoutField = value;
                this.UpdatePingTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }

    /// <summary>
    /// Carries nothing beyond ApiResult. The create reply is read under the shared "results" root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterPeerCreateResult : global::GaldaLor.ApiResult
    {
    }

    // cluster-peer-connections-get-iter
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-connections-get-iter")]
    public partial class ClusterPeerConnectionsGetIter : global::GaldaLor.NaApi<ClusterPeerConnectionsGetIterResult> {
        /// <summary>
        /// Template and query both use ClusterPeerConnections, the record type the result list
        /// holds.
        /// </summary>
        private ClusterPeerConnections DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterPeerConnections QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterPeerConnections DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // MaxRecordsSpecified follows assignment, not value, as in the other get-iter
                // requests.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ClusterPeerConnections Query {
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
    public partial class ClusterPeerConnectionsGetIterResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// Entries are written as "cluster-peer-connections" children of "attributes-list".
        /// </summary>
        private ClusterPeerConnections[] AttributesListField;
        private string NextTagField;
        private Nullable<long> NumRecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-peer-connections")]
        public ClusterPeerConnections[] AttributesList {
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
        public Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    // cluster-peer-connections-get
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-connections-get")]
    public partial class ClusterPeerConnectionsGet : global::GaldaLor.NaApi<ClusterPeerConnectionsGetResult> {
        /// <summary>
        /// The single get names its target with strings and one Nullable decimal. None of these has
        /// a Specified flag, so each is governed only by its value, and a desired-attributes
        /// template picks the returned fields.
        /// </summary>
        private string ConnectionTypeField;
        private ClusterPeerConnections DesiredAttributesField;
        private Nullable<decimal> FileDescriptorField;
        private string NodeNameField;
        private string PeerClusterNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("connection-type")]
        public string ConnectionType {
            get {
                return this.ConnectionTypeField;
            }
            set {
                this.ConnectionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterPeerConnections DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// FileDescriptor is a decimal? rather than an integer type, and no range or rounding rule
        /// is applied.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("file-descriptor")]
        public Nullable<decimal> FileDescriptor {
            get {
                return this.FileDescriptorField;
            }
            set {
                this.FileDescriptorField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("peer-cluster-name")]
        public string PeerClusterName {
            get {
                return this.PeerClusterNameField;
            }
            set {
                this.PeerClusterNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ClusterPeerConnectionsGetResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// The single get returns one record under "attributes", not an array, so a missing element
        /// leaves Attributes null.
        /// </summary>
        private ClusterPeerConnections AttributesField;
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterPeerConnections Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
