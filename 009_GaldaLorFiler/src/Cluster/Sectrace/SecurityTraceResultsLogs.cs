using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Sectrace {
    /// <summary>
    /// Stores the results of the security trace
    /// </summary>
    [XmlRoot("security-trace-results-logs")]
    public class SecurityTraceResultsLogs : NaSerializable {
        /// <summary>
        /// Client IP address
        /// </summary>
        [XmlElement("client-ip")]
        public string ClientIp { get; set; }

        /// <summary>
        /// Trace Index
        /// </summary>
        [XmlElement("index")]
        public long? Index { get { return _index; } set { _index = value; _indexSpecified = true; } }
        /// <summary>
        /// Nullable, so a record without an index element keeps null rather than 0, and the flag
        /// below stays false.
        /// </summary>
        private long? _index;
        private bool _indexSpecified;

        /// <summary>
        /// Timestamp when the trace is recorded
        /// </summary>
        [XmlElement("keytime")]
        public int Keytime { get; set; }

        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node")]
        public string Node { get; set; }

        /// <summary>
        /// Trace Path
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }

        /// <summary>
        /// "deny" or "allow"
        /// </summary>
        [XmlElement("result")]
        public string Result { get; set; }

        /// <summary>
        /// Final resulting security style
        /// </summary>
        [XmlElement("security-style")]
        public string SecurityStyle { get; set; }

        /// <summary>
        /// Seq Num
        /// </summary>
        [XmlElement("seqnum")]
        public decimal? Seqnum { get { return _seqnum; } set { _seqnum = value; _seqnumSpecified = true; } }
        /// <summary>
        /// decimal rather than long, so sequence numbers beyond the Int64 range still parse without
        /// overflow.
        /// </summary>
        private decimal? _seqnum;
        /// <summary>
        /// True once Seqnum has been assigned, even to null, whether by the caller or during
        /// deserialization.
        /// </summary>
        private bool _seqnumSpecified;

        /// <summary>
        /// Name of the user requesting the access check
        /// </summary>
        [XmlElement("user-name")]
        public string UserName { get; set; }

        /// <summary>
        /// Vserver name
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
