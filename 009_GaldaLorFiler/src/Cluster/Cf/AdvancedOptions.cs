/*
 * Carries five HA tuning values as an advanced-options element: a migration timeout, read and
 * write intervals as int?, a mailbox-propagation flag, and a CIFS NDO duration kept as a raw
 * string. Each value-typed property sets its field and raises a matching Specified flag in one
 * setter. So only values a caller has assigned, or that were present in parsed XML, are written
 * back out.
 */
namespace GaldaLor.Filer.Cluster.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Summary for AdvancedOptions
    ///
    /// NOTE: This class is not documented
    /// </summary>
    [XmlRoot("advanced-options")]
    public partial class AdvancedOptions : NaSerializable
    {
        private int? AggregateMigrationTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AggregateMigrationTimeoutSpecified;
        /// <summary>
        /// CifsNdoDuration has no flag and no parsing: its text passes through as received, and a
        /// null value leaves the element out.
        /// </summary>
        private string CifsNdoDurationField;
        private bool? PropagateMailboxEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PropagateMailboxEnabledSpecified;
        /// <summary>
        /// ReadInterval and WriteInterval are independent; no order or range between them is
        /// checked here.
        /// </summary>
        private int? ReadIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadIntervalSpecified;
        private int? WriteIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteIntervalSpecified;
        /// <summary>
        /// The AggregateMigrationTimeout property
        /// </summary>
        [XmlElement("aggregate-migration-timeout")]
        public int? AggregateMigrationTimeout
        {
            get { return this.AggregateMigrationTimeoutField; }
            set
            {
                this.AggregateMigrationTimeoutField = value;
                // The flag is raised even when null is assigned, so clearing the value does not
                // lower the flag.
                this.AggregateMigrationTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// The CifsNdoDuration property
        /// </summary>
        [XmlElement("cifs-ndo-duration")]
        public string CifsNdoDuration
        {
            get { return this.CifsNdoDurationField; }
            set { this.CifsNdoDurationField = value; }
        }

        /// <summary>
        /// The PropagateMailboxEnabled property
        /// </summary>
        [XmlElement("propagate-mailbox-enabled")]
        public bool? PropagateMailboxEnabled
        {
            get { return this.PropagateMailboxEnabledField; }
            set
            {
                this.PropagateMailboxEnabledField = value;
                this.PropagateMailboxEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The ReadInterval property
        /// </summary>
        [XmlElement("read-interval")]
        public int? ReadInterval
        {
            get { return this.ReadIntervalField; }
            set
            {
                this.ReadIntervalField = value;
                this.ReadIntervalSpecified = true;
            }
        }

        /// <summary>
        /// The WriteInterval property
        /// </summary>
        [XmlElement("write-interval")]
        public int? WriteInterval
        {
            get { return this.WriteIntervalField; }
            set
            {
                this.WriteIntervalField = value;
                this.WriteIntervalSpecified = true;
            }
        }
    }
}
