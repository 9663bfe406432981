using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-arp-active-entry-destroy.
    /// <para>
    /// Delete a active Address resolution protocol
    /// (ARP) entry. ARPs maybe be added to filer or discovered during
    /// normal protocol operation.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public class NetArpActiveEntryDestroyResult : ApiResult
    {
    }
}
