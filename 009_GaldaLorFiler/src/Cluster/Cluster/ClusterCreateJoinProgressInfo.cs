using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Cluster
{
    /// <summary>
    /// Join check progress Information.
    /// </summary>
    [XmlRoot("cluster-create-join-progress-info")]
    public partial class ClusterCreateJoinProgressInfo : NaSerializable
    {
        private string CurrentStatusMessageField;
        private bool? IsCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompleteSpecified;
        /// <summary>
        /// current join process progress status.
        /// </summary>
        
        [XmlElement("current-status-message")]
        public string CurrentStatusMessage {
            get { return this.CurrentStatusMessageField; }
            set { this.CurrentStatusMessageField = value; }
        }
        /// <summary>
        /// To inform whether join process has been completed or not.
        /// </summary>
        
        [XmlElement("is-complete")]
        public bool? IsComplete {
            get { return this.IsCompleteField; }
            // Any assignment, null included, sets IsCompleteSpecified. Treat null as "not
            // reported", which is different from false.
            set { this.IsCompleteField = value; IsCompleteSpecified = true; }
        }
    }
}
