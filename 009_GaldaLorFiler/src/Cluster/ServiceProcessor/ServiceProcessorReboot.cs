/*
 * Request and reply classes for a service-processor reboot call. Firmware-image and node are left
 * out when null, and the reply declares no members of its own.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using global::System.Xml.Serialization;

    [XmlRoot("service-processor-reboot")]
    public class ServiceProcessorReboot: NaApi<ServiceProcessorRebootResult>
    {
        [XmlElement("firmware-image")]
        public string FirmwareImage { get; set; }
        [XmlElement("node")]
        public string Node { get; set; }
    }

    [XmlRoot("results")]
    public class ServiceProcessorRebootResult: ApiResult
    {
    }
}
