using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    /// <summary>
    /// Service Processor SSH Info
    /// </summary>
    [XmlRoot("service-processor-ssh-info")]
    public class ServiceProcessorSshInfo : NaSerializable {
        /// <summary>
        /// Allowed addresses
        /// </summary>
        [XmlArray("allowed-addresses"), XmlArrayItem("ip-and-mask")]
        public string[] AllowedAddresses { get; set; }
    }
}
