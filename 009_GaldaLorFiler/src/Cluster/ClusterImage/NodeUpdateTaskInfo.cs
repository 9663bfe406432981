/*
 * Holds one node-update-task-info record for XmlSerializer: three strings and two int times, each
 * a pass-through property over a private field with no validation.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterImage {

    [XmlRoot("node-update-task-info")]
    public partial class NodeUpdateTaskInfo : NaSerializable {
        /// <summary>
        /// Null strings are left out when serializing, and they stay null when their element is
        /// missing on read.
        /// </summary>
        private string TaskCommentsField;
        /// <summary>
        /// The end and start times are non-nullable ints, so both are always serialized, as 0 when
        /// never set. The setters accept any int, including an end earlier than the start.
        /// </summary>
        private int TaskEndTimeField;
        private string TaskNameField;
        private int TaskStartTimeField;
        private string TaskStatusField;

        [XmlElement("task-comments")]
        public string TaskComments {
            get {
                return this.TaskCommentsField;
            }
            set {
                this.TaskCommentsField = value;
            }
        }

        [XmlElement("task-end-time")]
        public int TaskEndTime {
            get {
                return this.TaskEndTimeField;
            }
            set {
                this.TaskEndTimeField = value;
            }
        }

        [XmlElement("task-name")]
        public string TaskName {
            get {
                return this.TaskNameField;
            }
            set {
                this.TaskNameField = value;
            }
        }

        [XmlElement("task-start-time")]
        public int TaskStartTime {
            get {
                return this.TaskStartTimeField;
            }
            set {
                this.TaskStartTimeField = value;
            }
        }

        [XmlElement("task-status")]
        public string TaskStatus {
            get {
                return this.TaskStatusField;
            }
            set {
                this.TaskStatusField = value;
            }
        }
    }
}
