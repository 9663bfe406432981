/*
 * Holds one cluster-update-history-info record as XmlSerializer-mapped properties, each a plain
 * get and set on a private field with no checks, conversion or shared state. The two times are
 * non-nullable int values and the other six members are strings. The class therefore has no
 * Specified flags and no way to leave a time element out.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterImage {

    [XmlRoot("cluster-update-history-info")]
    public partial class ClusterUpdateHistoryInfo : NaSerializable {
        /// <summary>
        /// Both time fields default to 0, and XmlSerializer writes an int property on every
        /// serialization, so an unset time goes out as 0 rather than being omitted. Element text
        /// outside the Int32 range makes deserialization fail.
        /// </summary>
        private int CompletionTimeField;
        /// <summary>
        /// String fields stay null when their element is absent. XmlSerializer skips null strings
        /// when writing, so a missing element stays missing on a round trip.
        /// </summary>
        private string ComponentIdField;
        private string ComponentNameField;
        private string PackageVersionField;
        private string PreviousVersionField;
        private int StartTimeField;
        private string UpdateStatusField;
        private string UpdatedVersionField;

        [XmlElement("completion-time")]
        public int CompletionTime {
            get {
                return this.CompletionTimeField;
            }
            set {
                this.CompletionTimeField = value;
            }
        }

        [XmlElement("component-id")]
        public string ComponentId {
            get {
                return this.ComponentIdField;
            }
            set {
                this.ComponentIdField = value;
            }
        }

        [XmlElement("component-name")]
        public string ComponentName {
            get {
                return this.ComponentNameField;
            }
            set {
                this.ComponentNameField = value;
            }
        }

        [XmlElement("package-version")]
        public string PackageVersion {
            get {
                return this.PackageVersionField;
            }
            set {
                this.PackageVersionField = value;
            }
        }

        [XmlElement("previous-version")]
        public string PreviousVersion {
            get {
                return this.PreviousVersionField;
            }
            set {
                this.PreviousVersionField = value;
            }
        }

        [XmlElement("start-time")]
        public int StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }

        [XmlElement("update-status")]
        public string UpdateStatus {
            get {
                return this.UpdateStatusField;
            }
            set {
                this.UpdateStatusField = value;
            }
        }

        [XmlElement("updated-version")]
        public string UpdatedVersion {
            get {
                return this.UpdatedVersionField;
            }
            set {
                this.UpdatedVersionField = value;
            }
        }
    }
}
