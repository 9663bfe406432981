using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    /// <summary>
    /// Ping progress Information.
    /// </summary>
    [XmlRoot("cluster-peer-ping-info")]
    public partial class ClusterPeerPingInfo : NaSerializable
    {
        private int? CountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CountSpecified;
        private long? CurrentCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CurrentCountSpecified;
        private string DestinationAddressField;
        private string DestinationClusterField;
        private string DestinationClusterUuidField;
        private string DestinationNodeField;
        private string OriginatingNodeField;
        private string PingStatusField;
        private decimal? RoundTripField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripSpecified;
        private long? TimeToLiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeToLiveSpecified;
        private long? TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        private string TypeField;
        /// <summary>
        /// Returns the requested packet count value.
        /// </summary>
        
        [XmlElement("count")]
        public int? Count {
            get { return this.CountField; }
            // Count is int? while CurrentCount is long?, so widen Count before comparing; for
            // example, CurrentCount 3 of Count 5 is 60 percent.
            set { this.CountField = value; CountSpecified = true; }
        }
        /// <summary>
        /// Returns the current packet count value.
        /// Range : [0..2^63-1]
        /// </summary>
        
        [XmlElement("current-count")]
        public long? CurrentCount {
            get { return this.CurrentCountField; }
            // 2^63-1 is long.MaxValue, 9223372036854775807, so the whole stated range fits.
            set { this.CurrentCountField = value; CurrentCountSpecified = true; }
        }
        /// <summary>
        /// Returns the destination address.
        /// </summary>
        
        [XmlElement("destination-address")]
        public string DestinationAddress {
            get { return this.DestinationAddressField; }
            set { this.DestinationAddressField = value; }
        }
        /// <summary>
        /// Returns the destination cluster name.
        /// </summary>
        
        [XmlElement("destination-cluster")]
        public string DestinationCluster {
            get { return this.DestinationClusterField; }
            set { this.DestinationClusterField = value; }
        }
        /// <summary>
        /// Returns the destination cluster UUID.
        /// </summary>
        
        [XmlElement("destination-cluster-uuid")]
        public string DestinationClusterUuid {
            get { return this.DestinationClusterUuidField; }
            set { this.DestinationClusterUuidField = value; }
        }
        /// <summary>
        /// Returns the destination host name.
        /// </summary>
        
        [XmlElement("destination-node")]
        public string DestinationNode {
            get { return this.DestinationNodeField; }
            set { this.DestinationNodeField = value; }
        }
        /// <summary>
        /// Returns the originating host name.
        /// </summary>
        
        [XmlElement("originating-node")]
        public string OriginatingNode {
            get { return this.OriginatingNodeField; }
            set { this.OriginatingNodeField = value; }
        }
        /// <summary>
        /// Current status of the ping operation.
        /// Possible values:
        /// &lt;ul>
        /// &lt;li> "scheduled" : Command is scheduled to run. ,
        /// &lt;li> "running" : Command is currently running. ,
        /// &lt;li> "suspending" : Command has been requested to suspend, but is currently running. ,
        /// &lt;li> "stopped" : Command has finished running. ,
        /// &lt;li> "paused" : Command has been mananually paused by a user. ,
        /// &lt;li> "failed" : System failure other than the previously detailed failures occured. ,
        /// &lt;li> "timeout" : A timeout occurred while running the command. ,
        /// &lt;li> "no_route" : No route exists to send the packet. ,
        /// &lt;li> "cert_error" : A certificate error occurred, command aborted. ,
        /// &lt;li> "exec_limit" : The maximum number of scans has been reached. ,
        /// &lt;li> "command_aborted" : Command has been mananually stopped by a user.
        /// &lt;/ul>
        /// </summary>
        [XmlElement("ping-status")]
        public string PingStatus {
            get { return this.PingStatusField; }
            // A plain string with no enum behind it. Compare against the listed literals exactly,
            // including the underscores in "no_route" and "cert_error".
            set { this.PingStatusField = value; }
        }
        /// <summary>
        /// Returns the specified round trip time (in milliseconds).
        /// </summary>
        
        [XmlElement("round-trip")]
        public decimal? RoundTrip {
            get { return this.RoundTripField; }
            // Milliseconds held as a decimal, so sub-millisecond times such as 0.25 keep their
            // fraction.
            set { this.RoundTripField = value; RoundTripSpecified = true; }
        }
        /// <summary>
        /// Returns the specified time-to-live.
        /// Range : [0..255]
        /// </summary>
        
        [XmlElement("time-to-live")]
        public long? TimeToLive {
            get { return this.TimeToLiveField; }
            // The range 0..255 would fit in a byte but is carried as long?, so no narrowing is
            // needed on read.
            set { this.TimeToLiveField = value; TimeToLiveSpecified = true; }
        }
        /// <summary>
        /// Returns the requested timeout value.
        /// Range : [1..2^63-1]
        /// </summary>
        
        [XmlElement("timeout")]
        public long? Timeout {
            get { return this.TimeoutField; }
            // The range starts at 1, so 0 lies outside it; the unit is not stated here.
            set { this.TimeoutField = value; TimeoutSpecified = true; }
        }
        /// <summary>
        /// Returns the connection type.
        /// Possible values:
        /// &lt;ul>
        /// &lt;li> "unknown",
        /// &lt;li> "primary_address",
        /// &lt;li> "all_local_addresses", "summary_connection",
        /// &lt;li> "all_connections",
        /// &lt;li> "all_source_connections",
        /// &lt;li> "all_destination_connections"
        /// &lt;/ul>
        /// </summary>
        [XmlElement("type")]
        public string Type {
            get { return this.TypeField; }
            // "unknown" is one of the listed values, so it is a reported state. A missing value
            // reads as null instead.
            set { this.TypeField = value; }
        }
    }
}
