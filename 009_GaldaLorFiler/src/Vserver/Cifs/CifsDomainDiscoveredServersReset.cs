using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs {
    /// <summary>
    ///
    /// Delete the list of discovered domain controllers (DCs) on the specified node or on all nodes in the cluster if no node is specified for the specified CIFS SVM. The list of DCs is rediscovered on the next connection request to a DC.
    /// </summary>
[XmlRoot("cifs-domain-discovered-servers-reset")]
    public class CifsDomainDiscoveredServersReset : NaApi<CifsDomainDiscoveredServersResetResult> {
    }

    /// <summary>
    /// Result for the <see cref="CifsDomainDiscoveredServersReset"/> API.
/// </summary>
/// <seealso cref="CifsDomainDiscoveredServersReset"/>
    [XmlRoot("results")]
    public class CifsDomainDiscoveredServersResetResult : ApiResult {
    }
}
