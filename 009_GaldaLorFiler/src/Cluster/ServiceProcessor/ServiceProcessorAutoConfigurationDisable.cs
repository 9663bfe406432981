using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
/// <summary>
/// Disables the specified network address family IP configuration for
/// the service-processor (sp).
/// </summary>
[XmlRoot("service-processor-auto-configuration-disable")]
public partial class ServiceProcessorAutoConfigurationDisable
        :NaApi<ServiceProcessorAutoConfigurationDisableResult> {
    private string AddressFamilyField;
    /// <summary>
    /// Network address family whose automatic configuration is disabled.
    /// Possible values: "ipv4", "ipv6", "all"
    /// </summary>
    [XmlElement("address-family")]
    public string AddressFamily {
        // "all" covers ipv4 and ipv6 in one call; the value is not checked against the listed set
        // here.
        get { return AddressFamilyField; }
        set { AddressFamilyField = value; }
    }
}

/// <summary>
/// Disables the specified network address family IP configuration for
/// the service-processor (sp).
/// </summary>
[XmlRoot("results")]
public class ServiceProcessorAutoConfigurationDisableResult
        :ApiResult {
}
}
