/*
 * Models an ndu-progress-info element as an NaSerializable data object rather than a request or
 * result root. Six numeric members, the node counts and durations, are Nullable<long>. Each is
 * paired with a private bool and a public XmlIgnore'd Specified property; the value setter raises
 * the flag, and XmlSerializer reads it to decide whether the element appears. The other members
 * have no flag and are written whenever non-null: two strings, a PhaseCommentInfo and an
 * NduNodeUpdateInfo array.
 */
namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ndu-progress-info")]
    public partial class NduProgressInfo : global::GaldaLor.NaSerializable
    {
        private global::System.Nullable<long> CompletedNodeCountField;

        /// <summary>
        /// Backing store for CompletedNodeCountSpecified. Throughout this class, the fields ending
        /// in FieldField are these flags, each placed right after the value it governs.
        /// </summary>
        private bool CompletedNodeCountFieldField;

        private global::GaldaLor.Filer.Cluster.ClusterImage.NduNodeUpdateInfo[] NduNodeUpdateListField;

        private global::System.Nullable<long> NodeEstimatedDurationField;

        private bool NodeEstimatedDurationFieldField;

        private global::System.Nullable<long> OverallElapsedDurationField;

        private bool OverallElapsedDurationFieldField;

        private global::System.Nullable<long> OverallEstimatedDurationField;

        private bool OverallEstimatedDurationFieldField;

        private string OverallStatusField;

        private string PackageVersionField;

        private global::System.Nullable<long> PausedNodeCountField;

        private bool PausedNodeCountFieldField;

        private global::GaldaLor.Filer.Cluster.ClusterImage.PhaseCommentInfo PhaseCommentsField;

        private global::System.Nullable<long> TotalNodeCountField;

        private bool TotalNodeCountFieldField;

        [System.Xml.Serialization.XmlElementAttribute("completed-node-count")]
        public global::System.Nullable<long> CompletedNodeCount
        {
            get
            {
                return this.CompletedNodeCountField;
            }
            set
            {
                this.CompletedNodeCountField = value;
                // Raising the flag here means any assignment, even of null, makes the element
                // eligible for output. For example, CompletedNodeCount = 3 yields
                // completed-node-count 3, while an untouched instance writes nothing for it.
                this.CompletedNodeCountSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer recognises this name pattern: it emits completed-node-count only when the
        /// flag is true and sets the flag when the element is read. A false flag therefore means
        /// the value was never assigned or read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompletedNodeCountSpecified
        {
            get
            {
                return this.CompletedNodeCountFieldField;
            }
            set
            {
                this.CompletedNodeCountFieldField = value;
            }
        }
        
        /// <summary>
        /// Serialized as an ndu-node-update-list wrapper with one ndu-node-update-info child per
        /// entry. A null array writes no wrapper at all.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("ndu-node-update-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ndu-node-update-info")]
        public global::GaldaLor.Filer.Cluster.ClusterImage.NduNodeUpdateInfo[] NduNodeUpdateList
        {
            get
            {
                return this.NduNodeUpdateListField;
            }
            set
            {
                this.NduNodeUpdateListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-estimated-duration")]
        public global::System.Nullable<long> NodeEstimatedDuration
        {
            get
            {
                return this.NodeEstimatedDurationField;
            }
            set
            {
                this.NodeEstimatedDurationField = value;
                // Same pairing as CompletedNodeCount: the setter marks
                // NodeEstimatedDurationSpecified so that the value is serialized.
                this.NodeEstimatedDurationSpecified = true;
            }
        }
        
        /// <summary>
        /// Clearing this after an assignment suppresses node-estimated-duration in output while the
        /// stored value stays.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NodeEstimatedDurationSpecified
        {
            get
            {
                return this.NodeEstimatedDurationFieldField;
            }
            set
            {
                this.NodeEstimatedDurationFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("overall-elapsed-duration")]
        public global::System.Nullable<long> OverallElapsedDuration
        {
            get
            {
                return this.OverallElapsedDurationField;
            }
            set
            {
                this.OverallElapsedDurationField = value;
                // The flag is raised on every assignment. The elapsed and estimated overall
                // durations are separate members, and neither is derived from the other here.
                this.OverallElapsedDurationSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverallElapsedDurationSpecified
        {
            get
            {
                return this.OverallElapsedDurationFieldField;
            }
            set
            {
                this.OverallElapsedDurationFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("overall-estimated-duration")]
        public global::System.Nullable<long> OverallEstimatedDuration
        {
            get
            {
                return this.OverallEstimatedDurationField;
            }
            set
            {
                this.OverallEstimatedDurationField = value;
                // Follows the same rule: setting the value alone decides presence, whatever the
                // value.
                this.OverallEstimatedDurationSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverallEstimatedDurationSpecified
        {
            get
            {
                return this.OverallEstimatedDurationFieldField;
            }
            set
            {
                this.OverallEstimatedDurationFieldField = value;
            }
        }
        
        /// <summary>
        /// Plain string with no flag. Null omits the element, and any other value, including empty,
        /// is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("overall-status")]
        public string OverallStatus
        {
            get
            {
                return this.OverallStatusField;
            }
            set
            {
                this.OverallStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("package-version")]
        public string PackageVersion
        {
            get
            {
                return this.PackageVersionField;
            }
            set
            {
                this.PackageVersionField = value;
            }
        }
        
        /// <summary>
        /// Paused count follows the same Nullable-plus-flag pattern as the other counts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("paused-node-count")]
        public global::System.Nullable<long> PausedNodeCount
        {
            get
            {
                return this.PausedNodeCountField;
            }
            set
            {
                this.PausedNodeCountField = value;
                this.PausedNodeCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PausedNodeCountSpecified
        {
            get
            {
                return this.PausedNodeCountFieldField;
            }
            set
            {
                this.PausedNodeCountFieldField = value;
            }
        }
        
        /// <summary>
        /// A nested single object, not a list; its own members serialize inside phase-comments.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("phase-comments")]
        public global::GaldaLor.Filer.Cluster.ClusterImage.PhaseCommentInfo PhaseComments
        {
            get
            {
                return this.PhaseCommentsField;
            }
            set
            {
                this.PhaseCommentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total-node-count")]
        public global::System.Nullable<long> TotalNodeCount
        {
            get
            {
                return this.TotalNodeCountField;
            }
            set
            {
                this.TotalNodeCountField = value;
                // Nothing here ties TotalNodeCount to CompletedNodeCount or PausedNodeCount. The
                // class enforces no relation among the counts, such as completed not exceeding
                // total.
                this.TotalNodeCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Reset to false to omit total-node-count even after a value has been set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalNodeCountSpecified
        {
            get
            {
                return this.TotalNodeCountFieldField;
            }
            set
            {
                this.TotalNodeCountFieldField = value;
            }
        }
    }
}
