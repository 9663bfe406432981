/*
 * Maps one snapshot-policy-info XML element to and from a snapshot policy record through
 * XmlSerializer. The two value-type members, the enabled state and the schedule count, each carry
 * a Specified flag that their setters raise. The reference members are written only when they are
 * non-null.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-policy-info")]
    public partial class SnapshotPolicyInfo: NaSerializable {
        private string CommentField;
        private bool? EnabledField;
        /// <summary>
        /// XmlIgnore keeps this out of the XML; XmlSerializer uses it to decide whether enabled is
        /// written, so clearing it suppresses the element even when a value is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
        private string PolicyField;
        private string PolicyOwnerField;
        private GaldaLor.Filer.Vserver.Snapshot.SnapshotScheduleInfo[] SnapshotPolicySchedulesField;
        private int? TotalSchedulesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSchedulesSpecified;
        private string VserverNameField;
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }

        [XmlElement("enabled")]
        public bool? Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
                // This is set on every assignment, null included, and is never reset by the
                // setter.
                this.EnabledSpecified = true;
            }
        }

        [XmlElement("policy")]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }

        [XmlElement("policy-owner")]
        public string PolicyOwner {
            get {
                return this.PolicyOwnerField;
            }
            set {
                this.PolicyOwnerField = value;
            }
        }

        /// <summary>
        /// Each schedule is written as a snapshot-schedule-info element inside a
        /// snapshot-policy-schedules wrapper.
        /// </summary>
        [XmlArray("snapshot-policy-schedules")]
        [XmlArrayItem("snapshot-schedule-info")]
        public GaldaLor.Filer.Vserver.Snapshot.SnapshotScheduleInfo[] SnapshotPolicySchedules {
            get {
                return this.SnapshotPolicySchedulesField;
            }
            set {
                this.SnapshotPolicySchedulesField = value;
            }
        }

        /// <summary>
        /// This count is read and written independently of SnapshotPolicySchedules; nothing in this
        /// class keeps it equal to that array's length.
        /// </summary>
        [XmlElement("total-schedules")]
        public int? TotalSchedules {
            get {
                return this.TotalSchedulesField;
            }
            set {
                this.TotalSchedulesField = value;
                this.TotalSchedulesSpecified = true;
            }
        }

        [XmlElement("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
    }
}
