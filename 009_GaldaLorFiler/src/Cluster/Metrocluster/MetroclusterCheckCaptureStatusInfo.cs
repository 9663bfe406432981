/*
 * Carries a single nullable flag saying whether a capture is in progress, mapped by XmlSerializer
 * to a metrocluster-check-capture-status-info element. The flag's element is written only while
 * IsCaptureInProgressSpecified is true. The setter turns that field on, and reading a reply sets
 * it when the element is present.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Capture status of the Metrocluster check.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-check-capture-status-info")]
    public partial class MetroclusterCheckCaptureStatusInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<bool> IsCaptureInProgressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCaptureInProgressSpecified;
        
        /// <summary>
        /// 'true' if the capture is in progress.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-capture-in-progress")]
        public System.Nullable<bool> IsCaptureInProgress {
            get {
                return this.IsCaptureInProgressField;
            }
            set {
                this.IsCaptureInProgressField = value;
                this.IsCaptureInProgressSpecified = true;
            }
        }
    }
}
