/*
 * Carries one set of DNS lookup statistics between XmlSerializer and the caller, keyed by three
 * strings: vserver, node and name server. Every property is a bare wrapper around its field, with
 * no validation and no derived values, so the object holds exactly what the XML or the caller
 * supplied. The eight counters and timings are plain Decimal values rather than nullable ones, and
 * they have no Specified flags.
 */
namespace GaldaLor.Filer.Vserver.Nameservice
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System;
    using GaldaLor.Filer.Vserver.Nameservice;

    /// <summary>
    /// The NameserviceDnsStatistics type.</summary>
    [XmlRoot("nameservice-dns-statistics")]
    public partial class NameserviceDnsStatistics : NaSerializable
    {
        /// <summary>
        /// AvgRtt is stored as received and nothing derives it from TotalRtt and Queries. For
        /// example, TotalRtt 300 with Queries 3 leaves AvgRtt at whatever was assigned, not 100.
        /// Any such division would throw once Queries is 0.
        /// </summary>
        private Decimal AvgRttField;
        /// <summary>
        /// A Decimal cannot be null, so a 0 in any of these counters cannot be told apart from a
        /// value that was never supplied.
        /// </summary>
        private Decimal DnsNumHostNotFoundField;
        private Decimal DnsNumTimedOutField;
        private Decimal ErrorsField;
        /// <summary>
        /// MinRtt and MaxRtt are independent fields. Nothing checks that MinRtt stays at or below
        /// MaxRtt, or that AvgRtt falls between them.
        /// </summary>
        private Decimal MaxRttField;
        private Decimal MinRttField;
        /// <summary>
        /// Unlike the Decimal members, these string members are left out of the XML when null,
        /// because XmlSerializer omits a null reference for an element.
        /// </summary>
        private string NameServerField;
        private string NodeField;
        private Decimal QueriesField;
        private Decimal TotalRttField;
        private string VserverField;
        
        /// <summary>
        /// The avg-rtt element. <p>Attributes: required-for-create</summary>
        [XmlElement("avg-rtt")]
        public Decimal AvgRtt
        {
            get
            {
                return AvgRttField;
            }
            set
            {
                // The setter assigns without a range check, so negative or fractional values pass
                // through unchanged.
                AvgRttField = value;
            }
        }
        
        /// <summary>
        /// The dns-num-host-not-found element. <p>Attributes: required-for-create</summary>
        [XmlElement("dns-num-host-not-found")]
        public Decimal DnsNumHostNotFound
        {
            get
            {
                return DnsNumHostNotFoundField;
            }
            set
            {
                DnsNumHostNotFoundField = value;
            }
        }
        
        /// <summary>
        /// The dns-num-timed-out element. <p>Attributes: required-for-create</summary>
        [XmlElement("dns-num-timed-out")]
        public Decimal DnsNumTimedOut
        {
            get
            {
                return DnsNumTimedOutField;
            }
            set
            {
                DnsNumTimedOutField = value;
            }
        }
        
        /// <summary>
        /// The errors element. <p>Attributes: required-for-create</summary>
        [XmlElement("errors")]
        public Decimal Errors
        {
            get
            {
                return ErrorsField;
            }
            set
            {
                ErrorsField = value;
            }
        }
        
        /// <summary>
        /// The max-rtt element. <p>Attributes: required-for-create</summary>
        [XmlElement("max-rtt")]
        public Decimal MaxRtt
        {
            get
            {
                return MaxRttField;
            }
            set
            {
                MaxRttField = value;
            }
        }
        
        /// <summary>
        /// The min-rtt element. <p>Attributes: required-for-create</summary>
        [XmlElement("min-rtt")]
        public Decimal MinRtt
        {
            get
            {
                return MinRttField;
            }
            set
            {
                MinRttField = value;
            }
        }
        
        /// <summary>
        /// The name-server element. <p>Attributes: required-for-create</summary>
        [XmlElement("name-server")]
        public string NameServer
        {
            get
            {
                return NameServerField;
            }
            set
            {
                NameServerField = value;
            }
        }
        
        /// <summary>
        /// The node element. <p>Attributes: required-for-create</summary>
        [XmlElement("node")]
        public string Node
        {
            get
            {
                return NodeField;
            }
            set
            {
                NodeField = value;
            }
        }
        
        /// <summary>
        /// The queries element. <p>Attributes: required-for-create</summary>
        [XmlElement("queries")]
        public Decimal Queries
        {
            get
            {
                return QueriesField;
            }
            set
            {
                QueriesField = value;
            }
        }
        
        /// <summary>
        /// The total-rtt element. <p>Attributes: required-for-create</summary>
        [XmlElement("total-rtt")]
        public Decimal TotalRtt
        {
            get
            {
                return TotalRttField;
            }
            set
            {
                // Setting TotalRtt changes no other member; Queries and AvgRtt keep their own
                // values.
                TotalRttField = value;
            }
        }
        
        /// <summary>
        /// The vserver element. <p>Attributes: required-for-create</summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return VserverField;
            }
            set
            {
                VserverField = value;
            }
        }
    }
}
