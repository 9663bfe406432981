using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    /// <summary>
    /// Contains cluster log forwarding statistics information
    /// </summary>
    [XmlRoot("cluster-log-forward-statistics")]
    public partial class ClusterLogForwardStatistics : NaSerializable
    {
        private string DestinationField;
        private string FacilityField;
        private global::System.Nullable<decimal> FailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FailureCountSpecified;
        private string LogField;
        private string NodeField;
        private global::System.Nullable<int> PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private global::System.Nullable<decimal> SuccessCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuccessCountSpecified;

        #region Properties
        /// <summary>
        /// <para>
        /// The destination element.
        /// </para>
        /// </summary>
        [XmlElement("destination")]
        public string Destination
        {
            get { return DestinationField; }
            set { DestinationField = value; }
        }

        /// <summary>
        /// <para>
        /// The facility element.
        /// </para>
        /// </summary>
        [XmlElement("facility")]
        public string Facility
        {
            get { return FacilityField; }
            set { FacilityField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of unsuccessful log forwarding operations
        /// </para>
        /// </summary>
        [XmlElement("failure-count")]
        public System.Nullable<decimal> FailureCount
        {
            get { return FailureCountField; }
            set
            {
                // The counts are nullable decimals. Any assignment, null included, raises
                // FailureCountSpecified.
                FailureCountField = value;
                FailureCountSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The log element.
        /// </para>
        /// </summary>
        [XmlElement("log")]
        public string Log
        {
            get { return LogField; }
            set { LogField = value; }
        }

        /// <summary>
        /// <para>
        /// The node element.
        /// </para>
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// <para>
        /// The port element.
        /// </para>
        /// </summary>
        [XmlElement("port")]
        public System.Nullable<int> Port
        {
            get { return PortField; }
            set
            {
                // Port is a nullable int, and any assignment, null included, raises PortSpecified.
                PortField = value;
                PortSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Number of successful log forwarding operations
        /// </para>
        /// </summary>
        [XmlElement("success-count")]
        public System.Nullable<decimal> SuccessCount
        {
            // Success and failure are separate counters, so a failure rate needs both. For
            // example, 90 successes and 10 failures give 10 of 100, or 10%.
            get { return SuccessCountField; }
            set
            {
                SuccessCountField = value;
                SuccessCountSpecified = true;
            }
        }
        #endregion

    }
}
