/*
 * Wraps a single nullable is-enabled value for XML under <service-processor-asup-info>.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("service-processor-asup-info")]
    public partial class ServiceProcessorAsupInfo : GaldaLor.NaSerializable {
        private bool? IsEnabledField;
        /// <summary>
        /// Decides, for XmlSerializer, whether &lt;is-enabled&gt; is written. The setter raises it
        /// on any assignment, null included.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("is-enabled")]
        public bool? IsEnabled {
            get {
                return IsEnabledField;
            }
            set {
                IsEnabledField = value;
                IsEnabledSpecified = true;
            }
        }
    }
}
