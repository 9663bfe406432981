/*
 * Builds the service-processor-ssh-get request; its generic base ties it to
 * ServiceProcessorSshGetResult, whose Attributes property returns the same ServiceProcessorSshInfo
 * type.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Get the SSH setup status of the service processor.
    /// </summary>
    [XmlRoot("service-processor-ssh-get")]
    public partial class ServiceProcessorSshGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorSshGetResult> {
        /// <summary>
        /// When left null, XmlSerializer leaves the desired-attributes element out of the request.
        /// </summary>
        private GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorSshInfo DesiredAttributesField;
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorSshInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }
}
