/*
 * Builds a cluster ping request from a destination address, interface, interface owner and node.
 * It also takes optional numeric retry and wait settings and a source-port switch. Each optional
 * value is nullable and has a Specified companion, so only values the caller set reach the XML.
 * The result class declares no fields of its own.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-cluster-ping")]
    public class NetClusterPing : NaApi<NetClusterPingResult> {
        [XmlElement("destination-address")]
        public string DestinationAddress { get; set; }

        [XmlElement("interface")]
        public string Interface { get; set; }

        [XmlElement("interface-owner")]
        public string InterfaceOwner { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }

        [XmlElement("retry-count")]
        public Nullable<long> RetryCount { get; set; }

        [XmlIgnore]
        public bool RetryCountSpecified {
            get { return RetryCount != null; }
            set { RetryCount = value ? RetryCount ?? default(long) : (long?)null; }
        }

        [XmlElement("use-source-port")]
        public Nullable<bool> UseSourcePort { get; set; }

        [XmlIgnore]
        public bool UseSourcePortSpecified {
            get { return UseSourcePort != null; }
            // For this bool, setting the flag true while the value is null stores false, not true.
            // So setting UseSourcePortSpecified = true on its own sends use-source-port as false.
            set { UseSourcePort = value ? UseSourcePort ?? false : (bool?)null; }
        }

        [XmlElement("wait")]
        public Nullable<long> Wait { get; set; }

        [XmlIgnore]
        public bool WaitSpecified {
            get { return Wait != null; }
            set { Wait = value ? Wait ?? default(long) : (long?)null; }
        }

        [XmlElement("wait-response")]
        public Nullable<long> WaitResponse { get; set; }

        [XmlIgnore]
        public bool WaitResponseSpecified {
            get { return WaitResponse != null; }
            set { WaitResponse = value ? WaitResponse ?? default(long) : (long?)null; }
        }
    }

    [XmlRoot("results")]
    public class NetClusterPingResult : ApiResult {}
}
