using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    /// <summary>
    /// Input parameters for ServiceProcessorAsupInvoke.
    /// </summary>
    [XmlRoot("service-processor-asup-invoke")]
    public class ServiceProcessorAsupInvoke : NaApi<ServiceProcessorAsupInvokeResult> {
        /// <summary>
        /// Name of the node which has the Service Processor on which the AutoSupport message needs to be generated and sent.
        /// </summary>
        [XmlElement("node")]
        public string Node { get; set; }
    }

    /// <summary>
    /// Output results of ServiceProcessorAsupInvoke.
    /// </summary>
    [XmlRoot("results")]
    public class ServiceProcessorAsupInvokeResult : ApiResult {
    }
}
