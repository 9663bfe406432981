using System.Xml.Serialization;
using System.Collections.Generic;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
/// <summary>
/// Adds the given IP addresses to the current list of allowed addresses of
/// the service processor (sp).
/// </summary>
[XmlRoot("service-processor-ssh-add-allowed-addresses")]
public partial class ServiceProcessorSshAddAllowedAddresses
        :NaApi<ServiceProcessorSshAddAllowedAddressesResult> {
    private string[] AllowedAddressesField;
    /// <summary>
    /// List of IP addresses and masks to be added
    /// </summary>
    [XmlArray("allowed-addresses"), XmlArrayItem("ip-and-mask")]
    public string[] AllowedAddresses {
        // The entries are added to the existing list, not used to replace it; each is written as
        // one ip-and-mask item, and a null array omits allowed-addresses.
        get { return AllowedAddressesField; }
        set { AllowedAddressesField = value; }
    }
}

/// <summary>
/// Adds the given IP addresses to the current list of allowed addresses of
/// the service processor (sp).
/// </summary>
[XmlRoot("results")]
public class ServiceProcessorSshAddAllowedAddressesResult
        :ApiResult {
}
}
