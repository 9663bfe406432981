/*
 * Describes one failover group by name, Vserver and broadcast domain, with its target ports held
 * as a string array.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Information about a failover group.
    /// </summary>
    [XmlRoot("net-failover-group-info")]
    public partial class NetFailoverGroupInfo : NaSerializable
    {
        private string BroadcastDomainField;
        private string FailoverGroupField;
        private string[] TargetsField;
        private string VserverField;

        [ XmlElement("broadcast-domain") ]
        public string BroadcastDomain 
        {
            get { return BroadcastDomainField; }
            set { BroadcastDomainField = value; }
        }

        [ XmlElement("failover-group") ]
        public string FailoverGroup 
        {
            get { return FailoverGroupField; }
            set { FailoverGroupField = value; }
        }

        /// <summary>
        /// Each target is written as a net-qualified-port-name item under targets. A null array
        /// omits the wrapper, and the port strings are not split or validated.
        /// </summary>
        [XmlArray("targets")]
        [ XmlArrayItem("net-qualified-port-name")]
        public string[] Targets
        {
            get { return TargetsField; }
            set { TargetsField = value; }
        }

        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }

    }
}
