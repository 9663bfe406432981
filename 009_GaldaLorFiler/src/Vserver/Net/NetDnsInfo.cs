namespace GaldaLor.Filer.Vserver.Net
{
    using global::System.Xml.Serialization;


    [XmlRoot("net-dns-info")]
    public partial class NetDnsInfo : NaSerializable
    {
        private int? AttemptsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttemptsSpecified;
        private int? TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Number
        /// of times to retry contacting the name servers.
        /// This is the number of retransmissions
        /// resolver will perform to each name server
        /// before trying the next name server.</para>
        /// </summary>
        [XmlElement("attempts")]
        public int? Attempts
        {
            get { return AttemptsField; }
            set
            {
                AttemptsField = value;
                // Like Timeout, any assignment raises the flag, null included, so the value and
                // the flag only agree when they are set through this property.
                AttemptsSpecified = true;
            }
        }

        /// <summary>
        /// Strings and arrays here carry no flag. A null reference is simply left out of the
        /// written XML, and a null array after reading means the element was absent.
        /// </summary>
        [XmlElement("dns-state")]
        public string DnsState { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Additional names to
        /// query when a non-fully qualified name is passed to DNS.
        /// Typically, this list of names makes up the local
        /// domain, and individual host names found in /etc/hosts
        /// on UNIX can be passed to resolver as short names.</para>
        /// </summary>
        [XmlArrayAttribute("domains")]
        [XmlArrayItemAttribute("string")]
        public string[] Domains { get; set; }
        
        /// <summary>
        /// <para>[attribute be Optional (Not required)] Ordered list of
        /// name servers that are queried when resolver
        /// is invoked.</para>
        /// </summary>
        [XmlArrayAttribute("name-servers")]
        [XmlArrayItemAttribute("ip-address")]
        public string[] NameServers { get; set; }
        
        /// <summary>
        /// <para>[attribute be Optional (Not required)] Amount of time,
        /// in seconds, between retransmissions to the same name server.
        /// This value is regulated using an exponential backoff algorithm
        /// such that the period of wait time between retransmissions will
        /// double for each retransmission.</para>
        /// </summary>
        [XmlElement("timeout")]
        public int? Timeout
        {
            // Seconds before the first retransmission to the same name server. The wait doubles on
            // each retransmission, so a value of 2 gives waits of 2, 4 and 8 seconds over three
            // retransmissions.
            get { return TimeoutField; }
            set
            {
                TimeoutField = value;
                TimeoutSpecified = true;
            }
        }

        [XmlElement("vserver-name")]
        public string VserverName { get; set; }
    }
}
