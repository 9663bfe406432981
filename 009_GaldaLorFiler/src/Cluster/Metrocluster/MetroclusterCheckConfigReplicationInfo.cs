/*
 * Holds one metrocluster-check-config-replication-info element as field-backed properties for the
 * XmlSerializer, without logic or validation. Most members are strings (stream states, recovery
 * steps, storage details), omitted when null. IsEnabled and IsRunning are nullable bools whose
 * setters raise paired Specified flags, so they are written only after assignment. The two
 * heartbeat members are plain ints, always written, and 0 when never set or when their elements
 * are missing from the XML.
 */
using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster
{
    /// <summary>
    /// The Metrocluster check config replication inforamtion.
    /// </summary>
    [XmlRoot("metrocluster-check-config-replication-info")]
    public partial class MetroclusterCheckConfigReplicationInfo : NaSerializable
    {
        /// <summary>
        /// Only the two nullable bools have flags; XmlSerializer writes is-enabled and is-running
        /// only while the matching flag is true, and XmlIgnore keeps the flags themselves out of
        /// the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRunningSpecified;
        /// <summary>
        /// The recovery-step strings are stored exactly as received; nothing here splits them into
        /// individual steps.
        /// </summary>
        private string ClusterRecoveryStepsField;

        [XmlElement("cluster-recovery-steps")]
        public string ClusterRecoverySteps
        {
            get
            {
                return this.ClusterRecoveryStepsField;
            }
            set
            {
                this.ClusterRecoveryStepsField = value;
            }
        }

        private string ClusterStreamsField;

        [XmlElement("cluster-streams")]
        public string ClusterStreams
        {
            get
            {
                return this.ClusterStreamsField;
            }
            set
            {
                this.ClusterStreamsField = value;
            }
        }

        private string HeartbeatRecoveryStepsField;

        [XmlElement("heartbeat-recovery-steps")]
        public string HeartbeatRecoverySteps
        {
            get
            {
                return this.HeartbeatRecoveryStepsField;
            }
            set
            {
                this.HeartbeatRecoveryStepsField = value;
            }
        }

        /// <summary>
        /// Nullable so that an unknown state differs from false; any assignment, including null,
        /// sets IsEnabledSpecified to true.
        /// </summary>
        private Nullable<bool> IsEnabledField;

        [XmlElement("is-enabled")]
        public Nullable<bool> IsEnabled
        {
            get
            {
                return this.IsEnabledField;
            }
            set
            {
                this.IsEnabledField = value;
                this.IsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// When a reply is read, the setter marks the flag only if is-running is present, so a
        /// false flag means the value was absent.
        /// </summary>
        private Nullable<bool> IsRunningField;

        [XmlElement("is-running")]
        public Nullable<bool> IsRunning
        {
            get
            {
                return this.IsRunningField;
            }
            set
            {
                this.IsRunningField = value;
                this.IsRunningSpecified = true;
            }
        }

        /// <summary>
        /// A plain int with no flag, always serialized; when last-heartbeat-received is missing,
        /// reading leaves 0, which cannot be told apart from a received 0.
        /// </summary>
        private int LastHeartbeatReceivedField;

        [XmlElement("last-heartbeat-received")]
        public int LastHeartbeatReceived
        {
            get
            {
                return this.LastHeartbeatReceivedField;
            }
            set
            {
                this.LastHeartbeatReceivedField = value;
            }
        }

        /// <summary>
        /// Same as LastHeartbeatReceived: not nullable, so unset means 0 and it is always written.
        /// </summary>
        private int LastHeartbeatSentField;

        [XmlElement("last-heartbeat-sent")]
        public int LastHeartbeatSent
        {
            get
            {
                return this.LastHeartbeatSentField;
            }
            set
            {
                this.LastHeartbeatSentField = value;
            }
        }

        private string RecoveryStepsField;

        [XmlElement("recovery-steps")]
        public string RecoverySteps
        {
            get
            {
                return this.RecoveryStepsField;
            }
            set
            {
                this.RecoveryStepsField = value;
            }
        }

        /// <summary>
        /// Kept as raw text; it is not converted to a number or a time.
        /// </summary>
        private string RemoteHeartbeatField;

        [XmlElement("remote-heartbeat")]
        public string RemoteHeartbeat
        {
            get
            {
                return this.RemoteHeartbeatField;
            }
            set
            {
                this.RemoteHeartbeatField = value;
            }
        }

        private string StorageInUseField;

        [XmlElement("storage-in-use")]
        public string StorageInUse
        {
            get
            {
                return this.StorageInUseField;
            }
            set
            {
                this.StorageInUseField = value;
            }
        }

        /// <summary>
        /// Free text from the reply; nothing here ties it to the value of StorageStatus.
        /// </summary>
        private string StorageNonHealthyReasonField;

        [XmlElement("storage-non-healthy-reason")]
        public string StorageNonHealthyReason
        {
            get
            {
                return this.StorageNonHealthyReasonField;
            }
            set
            {
                this.StorageNonHealthyReasonField = value;
            }
        }

        private string StorageRecoveryStepsField;

        [XmlElement("storage-recovery-steps")]
        public string StorageRecoverySteps
        {
            get
            {
                return this.StorageRecoveryStepsField;
            }
            set
            {
                this.StorageRecoveryStepsField = value;
            }
        }

        /// <summary>
        /// A raw string; no allowed values are checked in this class.
        /// </summary>
        private string StorageStatusField;

        [XmlElement("storage-status")]
        public string StorageStatus
        {
            get
            {
                return this.StorageStatusField;
            }
            set
            {
                this.StorageStatusField = value;
            }
        }

        private string VserverRecoveryStepsField;

        [XmlElement("vserver-recovery-steps")]
        public string VserverRecoverySteps
        {
            get
            {
                return this.VserverRecoveryStepsField;
            }
            set
            {
                this.VserverRecoveryStepsField = value;
            }
        }

        /// <summary>
        /// VserverStreams and ClusterStreams are separate strings with no shared state or ordering
        /// between them.
        /// </summary>
        private string VserverStreamsField;

        [XmlElement("vserver-streams")]
        public string VserverStreams
        {
            get
            {
                return this.VserverStreamsField;
            }
            set
            {
                this.VserverStreamsField = value;
            }
        }

    }
}
