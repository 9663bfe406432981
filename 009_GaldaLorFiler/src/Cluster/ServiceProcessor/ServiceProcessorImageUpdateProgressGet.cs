using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    /// <summary>
    /// Input parameters for ServiceProcessorImageUpdateProgressGet.
    /// </summary>
    [XmlRoot("service-processor-image-update-progress-get")]
    public class ServiceProcessorImageUpdateProgressGet : NaApi<ServiceProcessorImageUpdateProgressGetResult> {
        /// <summary>
        /// Same type as the returned Attributes. The elements set on it select which fields the
        /// reply carries.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ServiceProcessorImageUpdateProgressInfo DesiredAttributes { get; set; }

        /// <summary>
        /// Name of the destination node on which the Service Processor image is being upgraded.
        /// </summary>
        [XmlElement("node")]
        public string Node { get; set; }
    }

    /// <summary>
    /// Output results of ServiceProcessorImageUpdateProgressGet.
    /// </summary>
    [XmlRoot("results")]
    public class ServiceProcessorImageUpdateProgressGetResult : ApiResult {
        /// <summary>
        /// A single record, not a list. It is null when the reply has no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public ServiceProcessorImageUpdateProgressInfo Attributes { get; set; }
    }
}
