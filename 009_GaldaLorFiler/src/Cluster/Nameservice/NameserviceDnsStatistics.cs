/*
 * Carries DNS statistics for one name server as seen from one node and Vserver: query and error
 * counts plus minimum, maximum, average and total round-trip times. Unlike most types here, the
 * numeric members are plain decimal with no Specified flags. XmlSerializer therefore always writes
 * them, and a new instance writes 0 for each. On read, a missing element leaves 0, so an absent
 * figure cannot be told from a real zero. AvgRtt is taken as sent, not computed from TotalRtt and
 * Queries.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Nameservice
{
    /// <summary>
    /// Name service DNS statistics for a specified Vserver
    /// </summary>
    [XmlRoot("nameservice-dns-statistics")]
    public partial class NameserviceDnsStatistics : NaSerializable
    {
        /// <summary>
        /// Round-trip figures are decimal, so fractional values parse without loss.
        /// </summary>
        private decimal AvgRttField;
        private decimal DnsNumHostNotFoundField;
        private decimal DnsNumTimedOutField;
        /// <summary>
        /// Errors is kept apart from the host-not-found and timed-out counts; no sum or relation
        /// between them is checked.
        /// </summary>
        private decimal ErrorsField;
        private decimal MaxRttField;
        private decimal MinRttField;
        private string NameServerField;
        private string NodeField;
        /// <summary>
        /// Queries is a decimal like the other counters, so a value with a fractional part is
        /// accepted rather than rejected.
        /// </summary>
        private decimal QueriesField;
        private decimal TotalRttField;
        private string VserverField;

        [ XmlElement("avg-rtt") ]
        public decimal AvgRtt 
        {
            get { return AvgRttField; }
            set { AvgRttField = value; }
        }

        [ XmlElement("dns-num-host-not-found") ]
        public decimal DnsNumHostNotFound 
        {
            get { return DnsNumHostNotFoundField; }
            set { DnsNumHostNotFoundField = value; }
        }

        [ XmlElement("dns-num-timed-out") ]
        public decimal DnsNumTimedOut 
        {
            get { return DnsNumTimedOutField; }
            set { DnsNumTimedOutField = value; }
        }

        [ XmlElement("errors") ]
        public decimal Errors 
        {
            get { return ErrorsField; }
            set { ErrorsField = value; }
        }

        [ XmlElement("max-rtt") ]
        public decimal MaxRtt 
        {
            get { return MaxRttField; }
            set { MaxRttField = value; }
        }

        [ XmlElement("min-rtt") ]
        public decimal MinRtt 
        {
            get { return MinRttField; }
            set { MinRttField = value; }
        }

        [ XmlElement("name-server") ]
        public string NameServer 
        {
            get { return NameServerField; }
            set { NameServerField = value; }
        }

        [ XmlElement("node") ]
        public string Node 
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        [ XmlElement("queries") ]
        public decimal Queries 
        {
            get { return QueriesField; }
            set { QueriesField = value; }
        }

        [ XmlElement("total-rtt") ]
        public decimal TotalRtt 
        {
            get { return TotalRttField; }
            set { TotalRttField = value; }
        }

        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }

    }
}
