namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("service-processor-asup-info")]
    public partial class ServiceProcessorAsupInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Assigning IsEnabled, even to null, raises IsEnabledSpecified. The setter never lowers
        /// it.
        /// </summary>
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
