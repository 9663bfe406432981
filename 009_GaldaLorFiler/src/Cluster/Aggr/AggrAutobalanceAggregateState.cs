using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    /// <summary>
    /// Information about aggrs with autobalance info
    /// </summary>
    [XmlRoot("aggr-autobalance-aggregate-state")]
    public partial class AggrAutobalanceAggregateState : NaSerializable
    {
        private bool? IsBalanceableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBalanceableSpecified;
        private bool? IsConsideredForBalanceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConsideredForBalanceSpecified;
        private bool? IsHybridField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHybridSpecified;
        /// <summary>
        /// Aggregate name
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate { get; set; }

        /// <summary>
        /// Autobalance threshold
        /// </summary>
        [XmlElement("autobalance-threshold")]
        public decimal AutobalanceThreshold { get; set; }

        /// <summary>
        /// Incoming volume size
        /// </summary>
        [XmlElement("incoming-volume-size")]
        public decimal IncomingVolumeSize { get; set; }

        /// <summary>
        /// Is balanceable
        /// </summary>
        [XmlElement("is-balanceable")]
        public bool? IsBalanceable
        {
            get { return IsBalanceableField; }
            set
            {
                IsBalanceableField = value;
                // Every assignment raises the flag, even an assignment of null. These setters
                // never lower it, so a value assigned once stays marked for sending.
                IsBalanceableSpecified = true;
            }
        }

        /// <summary>
        /// Is considered for autobalancing or not
        /// </summary>
        [XmlElement("is-considered-for-balance")]
        public bool? IsConsideredForBalance
        {
            // This is nullable, unlike the decimal sizes. So a missing element reads as null
            // rather than false, while a missing size reads as 0, the same as a real zero.
            get { return IsConsideredForBalanceField; }
            set
            {
                IsConsideredForBalanceField = value;
                IsConsideredForBalanceSpecified = true;
            }
        }

        /// <summary>
        /// Is Hybrid aggregate
        /// </summary>
        [XmlElement("is-hybrid")]
        public bool? IsHybrid
        {
            get { return IsHybridField; }
            set
            {
                IsHybridField = value;
                IsHybridSpecified = true;
            }
        }

        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node")]
        public string Node { get; set; }

        /// <summary>
        /// Outgoing volume size
        /// </summary>
        [XmlElement("outgoing-volume-size")]
        public decimal OutgoingVolumeSize { get; set; }

        /// <summary>
        /// Aggregate raid type information
        /// </summary>
        [XmlElement("raidtype")]
        public string Raidtype { get; set; }

        /// <summary>
        /// Total size of the aggregate
        /// </summary>
        [XmlElement("total-size")]
        public decimal TotalSize { get; set; }

        /// <summary>
        /// Used size of the aggregate
        /// </summary>
        [XmlElement("used-size")]
        public decimal UsedSize { get; set; }
    }
}
