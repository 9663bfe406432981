/*
 * Serializable record of a peering between a local vserver and a vserver on a peer cluster. It
 * gives names, UUIDs and peer state as strings, plus a list of applications.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.VserverPeer
{
    [XmlRoot("vserver-peer-info")]
    public class VserverPeerInfo : NaSerializable
    {
        /// <summary>
        /// Each vserver-peer-application element becomes one string; the array is null when
        /// applications is absent.
        /// </summary>
        [XmlArray("applications")]
        [XmlArrayItem("vserver-peer-application")]
        public global::System.String[] Applications { get; set; }

        [XmlElement("peer-cluster")]
        public String PeerCluster { get; set; }

        [XmlElement("peer-state")]
        public String PeerState { get; set; }

        [XmlElement("peer-vserver")]
        public String PeerVserver { get; set; }

        [XmlElement("peer-vserver-uuid")]
        public String PeerVserverUuid { get; set; }

        [XmlElement("vserver")]
        public String Vserver { get; set; }

        [XmlElement("vserver-uuid")]
        public String VserverUuid { get; set; }

    }
}
